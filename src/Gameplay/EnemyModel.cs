/*
 * Keeps an enemy's flags and parts together and ties its life to its object. Activation marks it
 * alive, adds it to GameData's active list and tells each EnemyController that it appeared;
 * deactivation removes it from the list.
 */
using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// An enemy's state and parts. It is in GameData's active list while its object is active.
    /// </summary>
    public class EnemyModel : CharacterModel
    {
        [SerializeField]
        private bool canAttack = true;
        [SerializeField]
        private bool isAir;
        [SerializeField]
        private bool isUnderground;
        #region Properties
        public EnemyFindTargetController EnemyFindTargetController { get; private set; }
        public EnemyAnimationController EnemyAnimationController { get; private set; }
        public bool CanAttack { get { return canAttack; } }
        public bool IsAir { get { return isAir; } }
        public bool IsUnderground { get { return isUnderground; } }
        #endregion
        #region Lifecycle
        void Awake()
        {
            EnemyFindTargetController = GetComponent<EnemyFindTargetController>();
            EnemyAnimationController = GetComponent<EnemyAnimationController>();
        }
        /// <summary>
        /// This runs again each time a pooled enemy is reactivated, so the list entry and IsAlive
        /// are reset on each appearance.
        /// </summary>
        void OnEnable()
        {
            IsAlive = true;
            GameData.Instance.ListActiveEnemy.Add(this);
            foreach (EnemyController controller in GetComponents<EnemyController>())
            {
                controller.OnAppear();
            }
        }
        void OnDisable()
        {
            GameData.Instance.ListActiveEnemy.Remove(this);
        }
        /// <summary>
        /// Dead clears IsAlive and starts the die state, but the enemy stays in ListActiveEnemy
        /// until its object is deactivated.
        /// </summary>
        public override void Dead()
        {
            base.Dead();
            EnemyAnimationController.currentState.ToDieState();
        }
        #endregion
    }
}
