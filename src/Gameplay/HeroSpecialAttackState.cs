/*
 * Hero state that, while the hero is alive, plays the clip named by
 * HeroAnimationController.animSpecialAttack on every UpdateState call; unlike the attack state it
 * never changes the controller's current state itself.
 */
using UnityEngine;


namespace Gameplay
{
    public class HeroSpecialAttackState : IHeroState
    {
        Animator animator;
        HeroAnimationController heroAnimationController;
        public HeroSpecialAttackState(HeroAnimationController heroAnimationController, Animator animator)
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
            PlayAnimationAttack();
        }

        public void PlayAnimationAttack()
        {
            animator.Play(HeroAnimationController.animSpecialAttack);

        }
    }
}
