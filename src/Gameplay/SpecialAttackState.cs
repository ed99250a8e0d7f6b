/*
 * Enemy special-attack state: while the enemy is alive, each UpdateState plays the clip named by
 * HeroAnimationController.animSpecialAttack. The To methods move the controller's currentState to
 * the shared alert, die or run state objects.
 */
using UnityEngine;

namespace Gameplay
{
    public class SpecialAttackState : IEnemyState
    {
        private readonly EnemyAnimationController enemyAnimationController;
        private readonly Animator animator;
        public SpecialAttackState(EnemyAnimationController _enemyAnimation, Animator _animator)
        {
            enemyAnimationController = _enemyAnimation;
            animator = _animator;
        }
        public void ToAlertState()
        {
            enemyAnimationController.currentState = enemyAnimationController.alertState;
        }

        /// <summary>
        /// Has no body, so a request to attack from here leaves the current state unchanged and
        /// logs nothing.
        /// </summary>
        public void ToAttackState()
        {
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
            if (!enemyAnimationController.EnemyModel.IsAlive)
            {
                return;
            }
            PlayAnimationAttack();
        }
        public void PlayAnimationAttack()
        {
            animator.Play(HeroAnimationController.animSpecialAttack);
        }
    }
}
