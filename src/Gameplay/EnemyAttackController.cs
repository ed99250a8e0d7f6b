/*
 * Makes a living enemy that can attack ask its animation state for an attack each time its
 * cooldown reaches zero while its target is alive.
 */
using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// Attacks the enemy's living target once every attackCooldown.
    /// </summary>
    public class EnemyAttackController : EnemyController
    {
        [SerializeField]
        private float attackCooldown = 1;
        private float cooldown;

        void Update()
        {
            CharacterModel target = EnemyModel.EnemyFindTargetController.Target;
            if (!EnemyModel.IsAlive || !EnemyModel.CanAttack || target == null || !target.IsAlive)
            {
                return;
            }
            // The countdown runs only while a target is alive; from 1 s with 0.1 s frames, the
            // attack comes on the tenth frame.
            cooldown = Mathf.MoveTowards(cooldown, 0, Time.deltaTime);
            if (cooldown > 0)
            {
                return;
            }
            cooldown = attackCooldown;
            EnemyModel.EnemyAnimationController.currentState.ToAttackState();
        }
    }
}
