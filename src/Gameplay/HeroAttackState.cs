/*
 * Hero attack state: while the hero is alive, each UpdateState turns it toward its first target
 * and starts an attack animation, then sets the controller's currentState to idleState, so the
 * state runs for one update each time it is entered.
 */
using UnityEngine;


namespace Gameplay
{
    public class HeroAttackState : IHeroState
    {
        Animator animator;
        HeroAnimationController heroAnimationController;

        Vector3 invertXVector = new Vector3(-1, 1, 1);

        EnemyModel target;
        public HeroAttackState(HeroAnimationController heroAnimationController, Animator animator)
        {

            this.heroAnimationController = heroAnimationController;
            this.animator = animator;
        }
        public void UpdateState()
        {
            if (!heroAnimationController.HeroModel.IsAlive)
            {
                return;
            }
            LookAtTarget();
            PlayAnimationAttack();
        }
        /// <summary>
        /// Uses only Targets[0]; with no targets the facing is left unchanged. A target to the
        /// right gives scale one, otherwise the X axis is mirrored.
        /// </summary>
        public void LookAtTarget()
        {

            var targets = heroAnimationController.HeroModel.HeroFindTargetController.Targets;
            if (targets.Count > 0)
            {
                target = targets[0];
                if (target.transform.position.x - heroAnimationController.gameObject.transform.position.x > 0)
                {
                    heroAnimationController.transform.localScale = Vector3.one ;
                }
                else
                {
                    heroAnimationController.transform.localScale = invertXVector;
                }
            }

        }

        /// <summary>
        /// Melee heroes fire a trigger while ranged heroes jump straight to a clip, choosing the
        /// melee clip when the attack controller flags a melee attack; the two checks are
        /// independent, so a hero flagged as both gets both.
        /// </summary>
        public void PlayAnimationAttack()
        {

            if (heroAnimationController.HeroModel.MeleeHero)
            {
                animator.SetTrigger("MeleeAttack");
            }
            if (heroAnimationController.HeroModel.RangeHero)
            {
                if (heroAnimationController.HeroModel.HeroAttackController.isMeleeAttackForRangeHero)
                {
                    animator.Play("MeleeAttack");
                }
                else
                {
                    animator.Play("RangeAttack");

                }

            }
            heroAnimationController.currentState = heroAnimationController.idleState;

        }
    }
}
