/*
 * Drives an enemy's attack animation as one state of the enemy state machine held by
 * EnemyAnimationController. Each UpdateState turns the enemy toward its current target and plays
 * the Attack clip, then at once makes alertState the controller's current state, so this state
 * lasts for a single update. The To methods point the controller's currentState at one of its
 * shared state objects, and asking for the attack state again only logs a message.
 */
using UnityEngine;

namespace Gameplay
{
    public class AttackState : IEnemyState
    {

        private readonly EnemyAnimationController enemyAnimationController;
        private readonly Animator animator;

        CharacterModel target;
        /// <summary>
        /// Local scale that mirrors the enemy on X; Vector3.one is used when the target is to the
        /// right.
        /// </summary>
        Vector3 invertXVector = new Vector3(-1, 1, 1);

        public AttackState(EnemyAnimationController _enemyAnimation, Animator _animator)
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
            Debug.Log("Can't transition to same state");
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
            LookAtTarget();
            PlayAnimationAttack();
        }
        #region HepperMethods
        private void LookAtTarget()
        {
            CharacterModel temp = enemyAnimationController.enemyFindTargetController.Target;
            if (temp != null)
            {
                target = temp;
                if (target.transform.position.x - enemyAnimationController.gameObject.transform.position.x > 0)
                {
                    enemyAnimationController.transform.localScale = Vector3.one;
                }
                else
                {
                    enemyAnimationController.transform.localScale = invertXVector;
                }
            }
        }
        private void PlayAnimationAttack()
        {
            animator.Play("Attack");
            ToAlertState();
        }
        #endregion
    }

}
