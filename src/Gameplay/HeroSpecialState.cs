/*
 * Hero state that, while the hero is alive, plays the clip named by
 * HeroAnimationController.animSpecialState on every UpdateState call; it never changes the
 * controller's current state itself.
 */
using UnityEngine;


namespace Gameplay
{
    public class HeroSpecialState : IHeroState
    {
        Animator animator;
        HeroAnimationController heroAnimationController;
        public HeroSpecialState(HeroAnimationController heroAnimationController, Animator animator)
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
            animator.Play(HeroAnimationController.animSpecialState);
        }
    }
}
