/*
 * Enemy state that plays the underground-run clip named by
 * EnemyAnimationController.animRunUnderground on every UpdateState call. Each transition method,
 * the alert one included, sets the controller's currentState to the matching shared state object,
 * and there is no method for entering this state, so leaving it depends on callers of these
 * methods.
 */
using UnityEngine;

namespace Gameplay
{
    public class HidingState : IEnemyState
    {
        private readonly EnemyAnimationController enemyAnimationController;
        private readonly Animator animator;
        public HidingState(EnemyAnimationController _enemyAnimation, Animator _animator)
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
            enemyAnimationController.currentState = enemyAnimationController.runState;
        }

        public void UpdateState()
        {
            animator.Play(EnemyAnimationController.animRunUnderground);
        }
    }
}
