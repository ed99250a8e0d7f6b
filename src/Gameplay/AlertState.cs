/*
 * Enemy animation state for the pause between attacks. It holds the enemy's animation controller
 * and Animator. It changes state by pointing the controller's currentState at one of the
 * controller's prebuilt state objects, and while current it plays the idle clip each frame.
 */
using UnityEngine;
namespace Gameplay
{
    /// <summary>
    /// Enemy state between attacks; each update plays the idle clip.
    /// </summary>
    public class AlertState : IEnemyState
    {
        private readonly EnemyAnimationController enemyAnimationController;
        private readonly Animator animator;
        public AlertState(EnemyAnimationController _enemyAnimation, Animator _animator)
        {
            enemyAnimationController = _enemyAnimation;
            animator = _animator;
        }

        /// <summary>
        /// Asking for the state already held only logs; currentState is left as it is.
        /// </summary>
        public void ToAlertState()
        {
            Debug.Log("Can't transition to same state");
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
            animator.Play(EnemyAnimationController.animIdle);
        }
    }
}
