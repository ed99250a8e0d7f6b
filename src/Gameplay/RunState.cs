using UnityEngine;
namespace Gameplay
{
    /// <summary>
    /// Enemy state while it walks its path; each update plays the run clip.
    /// </summary>
    public class RunState : IEnemyState
    {
        private readonly EnemyAnimationController enemyAnimationController;
        private readonly Animator animator;
        public RunState(EnemyAnimationController _enemyAnimation, Animator _animator)
        {
            enemyAnimationController = _enemyAnimation;
            animator = _animator;
        }

        public void ToAlertState()
        {
            enemyAnimationController.currentState = enemyAnimationController.alertState;
        }
        public void ToAttackState()
        {
            enemyAnimationController.currentState = enemyAnimationController.attackState;
        }
        public void ToDieState()
        {
            enemyAnimationController.currentState = enemyAnimationController.dieState;
        }
        public void ToRunState()
        {
            Debug.Log("Can't transition to same state");
        }

        public void UpdateState()
        {
            animator.Play(EnemyAnimationController.animRun);
        }
    }
}
