/*
 * Enemy state that replays the die clip named by EnemyAnimationController.animDie on every
 * UpdateState call. Its transition methods set the controller's currentState to the matching
 * shared state object, except ToDieState, which only logs that the state is already active.
 */
using UnityEngine;
namespace Gameplay
{
    public class DieState : IEnemyState
    {
        private readonly EnemyAnimationController enemyAnimationController;
        private readonly Animator animator;
        public DieState(EnemyAnimationController _enemyAnimation, Animator _animator)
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
            Debug.Log("Can't transition to same state");
        }
        public void ToRunState()
        {
            enemyAnimationController.currentState = enemyAnimationController.runState;
        }

        public void UpdateState()
        {
            animator.Play(EnemyAnimationController.animDie);
        }
    }
}
