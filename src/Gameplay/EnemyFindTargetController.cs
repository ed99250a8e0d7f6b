namespace Gameplay
{
    /// <summary>
    /// The character an enemy fights. With activeFindTarget the enemy picks its own.
    /// </summary>
    public class EnemyFindTargetController : EnemyController
    {
        public bool activeFindTarget;

        public CharacterModel Target { get; set; }

        public void RemoveTarget(CharacterModel target)
        {
            if (Target == target)
            {
                Target = null;
            }
        }
    }
}
