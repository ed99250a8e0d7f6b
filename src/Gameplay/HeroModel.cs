/*
 * Keeps a hero's parameters and parts together and passes its life events on. Activation marks it
 * alive and calls OnAppear on every HeroController on the object. Dead clears IsAlive and then
 * calls OnDead, and deactivation calls OnReturnPool. Pixel parameters are turned into units here
 * for callers.
 */
using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// A hero's state and parts. Each HeroController is told when the hero appears, dies or goes
    /// back to the pool.
    /// </summary>
    public class HeroModel : CharacterModel
    {
        [SerializeField]
        private bool rangeHero;
        [SerializeField]
        private HeroParameter originalParameter = new HeroParameter();
        #region Properties
        public HeroFindTargetController HeroFindTargetController { get; private set; }
        public HeroMovementController HeroMovementController { get; private set; }
        public HeroAttackController HeroAttackController { get; private set; }
        public HeroAnimationController HeroAnimationController { get; private set; }
        public bool MeleeHero { get { return !rangeHero; } }
        public bool RangeHero { get { return rangeHero; } }
        public HeroParameter OriginalParameter { get { return originalParameter; } }
        /// <summary>
        /// A 300 px view is 3 units.
        /// </summary>
        public float AttackView { get { return originalParameter.attack_view / GameData.PIXEL_PER_UNIT; } }
        /// <summary>
        /// With a range of 50 to 150 px, the average is 100 px, or 1 unit.
        /// </summary>
        public float AttackRangeAverage { get { return (originalParameter.attack_range_min + originalParameter.attack_range_max) / 2 / GameData.PIXEL_PER_UNIT; } }
        /// <summary>
        /// Reads the attack controller, so it is valid only after Awake has cached it.
        /// </summary>
        public bool IsAttacking { get { return HeroAttackController.IsAttacking; } }
        #endregion
        #region Lifecycle
        void Awake()
        {
            HeroFindTargetController = GetComponent<HeroFindTargetController>();
            HeroMovementController = GetComponent<HeroMovementController>();
            HeroAttackController = GetComponent<HeroAttackController>();
            HeroAnimationController = GetComponent<HeroAnimationController>();
        }
        void OnEnable()
        {
            IsAlive = true;
            // GetComponents runs on each event, so the list of parts told is the current one.
            foreach (HeroController controller in GetComponents<HeroController>())
            {
                controller.OnAppear();
            }
        }
        public override void Dead()
        {
            base.Dead();
            foreach (HeroController controller in GetComponents<HeroController>())
            {
                controller.OnDead();
            }
        }
        /// <summary>
        /// Deactivation leaves IsAlive unchanged; only Dead or the next OnEnable changes it.
        /// </summary>
        void OnDisable()
        {
            foreach (HeroController controller in GetComponents<HeroController>())
            {
                controller.OnReturnPool();
            }
        }
        #endregion
    }
}
