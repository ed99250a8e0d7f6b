/*
 * Hero idle state that, after 5 seconds without moving or attacking and with no target, walks the
 * hero back to its original position.
 */
using UnityEngine;


namespace Gameplay
{
    public class HeroIdleState : IHeroState
    {
        Animator animator;
        HeroAnimationController heroAnimationController;

        /// <summary>
        /// Seconds left before CheckChangeState runs; reset to 5 whenever the hero moves, attacks
        /// or a check finishes.
        /// </summary>
        private float timeTracking = 5;
        public HeroIdleState(HeroAnimationController heroAnimationController, Animator animator)
        {

            this.heroAnimationController = heroAnimationController;
            this.animator = animator;
        }
        public void UpdateState()
        {

            if (heroAnimationController.HeroModel.HeroMovementController.isMoving)
            {
                timeTracking = 5;
                return;
            }
            if (heroAnimationController.HeroModel.IsAttacking)
            {
                timeTracking = 5;
                return;
            }
            // Mathf.MoveTowards stops exactly at 0, so this exact comparison is reached; while the
            // hero still has a target the check repeats every update because the reset is skipped.
            if (timeTracking == 0)
            {
                CheckChangeState();
            }
            timeTracking = Mathf.MoveTowards(timeTracking, 0, Time.deltaTime);
        }

        void CheckChangeState()
        {
            if (heroAnimationController.HeroModel.HeroFindTargetController.Targets.Count >= 1)
            {
                return;
            }
            if(Vector3.Distance(heroAnimationController.transform.position,heroAnimationController.HeroModel.HeroMovementController.originalPosition)>=.03f)
            {
                heroAnimationController.HeroModel.HeroMovementController.MoveBackToOriginPos();
            }
            
            timeTracking = 5;
        }
    }
}
