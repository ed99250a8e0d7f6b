/*
 * Decides each frame whether the hero attacks its first target. It measures the distance in pixels
 * and marks a range hero's hit as melee when the target is too close. It counts the cooldown down
 * and, when that reaches zero, switches the hero to the attack state.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Gameplay
{
    /// <summary>
    /// Attacks the first target while it is within attack_range_max, once every attack_cooldown.
    /// </summary>
    public class HeroAttackController : HeroController
    {
        public bool isMeleeAttackForRangeHero;
        private float cooldown;

        public bool IsAttacking { get; private set; }

        public override void Update()
        {
            base.Update();
            IsAttacking = false;
            List<EnemyModel> targets = HeroModel.HeroFindTargetController.Targets;
            if (!HeroModel.IsAlive || targets.Count == 0)
            {
                return;
            }
            HeroParameter parameter = HeroModel.OriginalParameter;
            // Units times 100: an Orc 0.3 units away is 30 px.
            float distance = Vector3.Distance(targets[0].CachedPosition, HeroModel.CachedPosition) * GameData.PIXEL_PER_UNIT;
            // The test is strictly greater, so a target at exactly 150 px is still attacked.
            if (distance > parameter.attack_range_max)
            {
                return;
            }
            IsAttacking = true;
            if (HeroModel.RangeHero)
            {
                // Only range heroes set this flag: 30 px is under 50 and counts as melee, 80 px
                // does not.
                isMeleeAttackForRangeHero = distance < parameter.attack_range_min;
            }
            cooldown = Mathf.MoveTowards(cooldown, 0, Time.deltaTime);
            if (cooldown > 0)
            {
                return;
            }
            cooldown = parameter.attack_cooldown;
            // Only an enemy hit in melee fights back.
            if (HeroModel.MeleeHero || isMeleeAttackForRangeHero)
            {
                HeroModel.HeroFindTargetController.AddTargetForEnemy(targets[0]);
            }
            HeroModel.HeroAnimationController.currentState = HeroModel.HeroAnimationController.attackState;
        }
    }
}
