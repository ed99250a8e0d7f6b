using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// What heroes and enemies share: being alive and where they stand.
    /// </summary>
    public class CharacterModel : MonoBehaviour
    {
        public bool IsAlive { get; protected set; }
        public Vector3 CachedPosition { get { return transform.position; } }

        public virtual void Dead()
        {
            IsAlive = false;
        }
    }
}
