/*
 * Walks the hero back to originalPosition once MoveBackToOriginPos sets isMoving, and clears the
 * flag on arrival.
 */
using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// Walks the hero back to the post it was placed at.
    /// </summary>
    public class HeroMovementController : HeroController
    {
        public bool isMoving;
        public Vector3 originalPosition;

        public void MoveBackToOriginPos()
        {
            isMoving = true;
        }
        public override void Update()
        {
            base.Update();
            if (!isMoving)
            {
                return;
            }
            // A move_speed of 100 px is 1 unit a second, so the walk from x = -2 takes 2 s.
            float step = HeroModel.OriginalParameter.move_speed / GameData.PIXEL_PER_UNIT * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, originalPosition, step);
            // MoveTowards lands exactly on the target when it is within one step, so this turns
            // false on arrival.
            isMoving = transform.position != originalPosition;
        }
    }
}
