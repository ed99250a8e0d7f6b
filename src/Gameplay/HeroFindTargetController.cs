/*
 * Chooses which enemies a hero attacks and keeps that list current. Each Update, for a living hero
 * that is not moving, it adds the closest enemy within AttackView while it has fewer than
 * desiredTargetsNumber targets, lets ranged heroes swap their first target for a closer one inside
 * AttackRangeAverage, and drops targets that are too far, inactive or dead. Removing a target also
 * clears the enemy's own target when it pointed at this hero and raises OnTargetRemoved. Both
 * lists are reused between frames and cleared when the hero appears, dies or returns to its pool.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Gameplay
{
    public class HeroFindTargetController : HeroController
    {

        [SerializeField]
        private bool canAttackAirEnemy;
        [SerializeField]
        private int desiredTargetsNumber = 1;
        [SerializeField]
        private List<EnemyModel> targets = new List<EnemyModel>();
        /// <summary>
        /// Scratch list refilled by FindAllNewTargetsInRange on each search; it holds candidates
        /// that are not yet targets.
        /// </summary>
        public List<EnemyModel> allNewTargets = new List<EnemyModel>();
        #region Properties
        public List<EnemyModel> Targets
        {
            get
            {
                return targets;
            }

            private set
            {
                targets = value;
            }
        }
        #endregion
        #region Events
        public event Action<EnemyModel> OnTargetRemoved;
        #endregion
        #region Lifecycle

        public override void Initialize()
        {
            base.Initialize();
        }
        public override void OnAppear()
        {
            base.OnAppear();
            ClearAllTargets();
        }
        public override void OnDead()
        {
            base.OnDead();
            ClearAllTargets();
        }
        public override void OnReturnPool()
        {
            base.OnReturnPool();
            ClearAllTargets();
        }

        public override void Update()
        {
            base.Update();
            if (!HeroModel.IsAlive)
            {
                return;
            }
            if (HeroModel.HeroMovementController.isMoving)
            {
                return;
            }
            // Runs before the removal pass, so a target dropped this frame is replaced on a later
            // frame.
            if (Targets.Count < desiredTargetsNumber)
            {
                FindNewTarget();
            }
            if (HeroModel.RangeHero)
            {
                UpdateChangeTarget();
            }
            UpdateRemoveTarget();
        }


        /// <summary>
        /// Editor gizmos: red circle for attack_view, green for attack_range_max, both converted
        /// from pixels to world units.
        /// </summary>
        public void OnDrawGizmosSelected()
        {
            UnityEngine.Gizmos.color = Color.red;
            UnityEngine.Gizmos.DrawWireSphere(transform.position, HeroModel.OriginalParameter.attack_view / GameData.PIXEL_PER_UNIT);

            UnityEngine.Gizmos.color = Color.green;
            UnityEngine.Gizmos.DrawWireSphere(transform.position, HeroModel.OriginalParameter.attack_range_max / GameData.PIXEL_PER_UNIT);
        }
        private void UpdateChangeTarget()
        {

            if (Targets.Count == 0)
            {
                return;
            }
            // Searches with the underground flag set, which only filters when canAttackAirEnemy is
            // true.
            FindAllNewTargetsInRange(allNewTargets, HeroModel.AttackRangeAverage, true);
            if (allNewTargets.Count == 0)
            {
                return;
            }
            EnemyModel closestTarget = null;
            closestTarget = allNewTargets[0];
            float distance = Vector3.Distance(closestTarget.transform.position, HeroModel.CachedPosition);
            for (int i = 1; i < allNewTargets.Count; i++)
            {
                float newDistance = Vector3.Distance(allNewTargets[i].transform.position, HeroModel.CachedPosition);
                if (distance > newDistance)
                {
                    closestTarget = allNewTargets[i];
                    distance = newDistance;
                }
            }
            // Swaps only when the closest candidate is a different object, strictly nearer than
            // the current first target, and the hero is not doing a melee attack; e.g. a candidate
            // at 2 units replaces a current target at 3.
            if (closestTarget.GetInstanceID() != Targets[0].GetInstanceID() && distance < Vector3.Distance(Targets[0].transform.position, HeroModel.CachedPosition) && !HeroModel.HeroAttackController.isMeleeAttackForRangeHero)
            {

                RemoveTarget(Targets[0]);
                Targets.Add(closestTarget);
                Debug.Log("co muc tieu khac gan hon!");
            }
        }

        /// <summary>
        /// Linear scan for the nearest candidate; on equal distances the earlier one in
        /// ListActiveEnemy wins because the comparison is strict.
        /// </summary>
        private void FindNewTarget()
        {
            FindAllNewTargetsInRange(allNewTargets, HeroModel.AttackView, false);
            if (allNewTargets.Count == 0)
            {
                return;
            }

            EnemyModel closestTarget = null;
            closestTarget = allNewTargets[0];


            float distance = Vector3.Distance(closestTarget.transform.position, HeroModel.CachedPosition);
            for (int i = 1; i < allNewTargets.Count; i++)
            {
                float newDistance = Vector3.Distance(allNewTargets[i].transform.position, HeroModel.CachedPosition);
                if (distance > newDistance)
                {
                    closestTarget = allNewTargets[i];
                    distance = newDistance;
                }
            }
            Targets.Add(closestTarget);

        }
        /// <summary>
        /// Hands this hero to an enemy as its target only when the enemy can attack, is not
        /// searching on its own and has no target yet.
        /// </summary>
        public void AddTargetForEnemy(EnemyModel enemy)
        {
            if (!enemy.CanAttack)
            {
                return;
            }
            CharacterModel character = enemy.EnemyFindTargetController.Target;
            if (!enemy.EnemyFindTargetController.activeFindTarget && character == null)
            {
                enemy.EnemyFindTargetController.Target = HeroModel;
            }
        }
        private void UpdateRemoveTarget()
        {
            if (Targets.Count == 0)
            {
                return;
            }
            // Iterates backwards because RemoveTarget deletes from Targets, which would skip
            // entries in a forward loop.
            for (int i = Targets.Count - 1; i >= 0; --i)
            {

                EnemyModel enemyModel = Targets[i];
                // Compares squared distance with AttackView squared, avoiding a square root.
                if ((GameData.Instance.SqrDistance(HeroModel.gameObject, enemyModel.gameObject) > HeroModel.AttackView * HeroModel.AttackView) || !enemyModel.gameObject.activeSelf || !enemyModel.IsAlive)
                {
                    RemoveTarget(enemyModel);
                }
            }
        }

        /// <summary>
        /// A living enemy loses its target only when that target is this hero; a dead enemy's
        /// target is cleared whatever it was.
        /// </summary>
        public void RemoveTarget(EnemyModel target)
        {
            if (target.IsAlive)
            {
                if (target.EnemyFindTargetController && target.EnemyFindTargetController.Target != null && target.EnemyFindTargetController.Target.Equals(HeroModel))
                {
                    target.EnemyFindTargetController.Target = null;
                }
            }
            else
            {
                if (target.EnemyFindTargetController)
                {

                    target.EnemyFindTargetController.Target = null;
                }
            }

            Targets.Remove(target);

            // Raise event
            if (OnTargetRemoved != null)
            {
                OnTargetRemoved(target);
            }
        }

        /// <summary>
        /// Fills listTargets with enemies from ListActiveEnemy that are not already targets and lie
        /// within findingRange, passed to IsInRange squared. Heroes that cannot hit air enemies
        /// skip IsAir enemies and ignore the underground flag; heroes that can keep only enemies
        /// whose IsUnderground equals isFindUndergroundEnemy.
        /// </summary>
        private void FindAllNewTargetsInRange(List<EnemyModel> listTargets, float findingRange, bool isFindUndergroundEnemy)
        {
            listTargets.Clear();
            List<EnemyModel> allEnemys = GameData.Instance.ListActiveEnemy;
            float targetedRange = findingRange * findingRange;
            if (!canAttackAirEnemy)
            {
                for (int i = 0; i < allEnemys.Count; ++i)
                {
                    EnemyModel enemyModel = allEnemys[i];
                    if (!(Targets.Contains(enemyModel)) && GameData.Instance.IsInRange(HeroModel.gameObject, enemyModel.gameObject, targetedRange))
                    {
                        if (!enemyModel.IsAir)
                        {
                            listTargets.Add(enemyModel);

                        }

                    }
                }
            }
            if (canAttackAirEnemy)
            {
                for (int i = 0; i < allEnemys.Count; ++i)
                {
                    EnemyModel enemyModel = allEnemys[i];
                    if (!(Targets.Contains(enemyModel)) && GameData.Instance.IsInRange(HeroModel.gameObject, enemyModel.gameObject, targetedRange))
                    {
                        if (enemyModel.IsUnderground == isFindUndergroundEnemy)
                        {
                            listTargets.Add(enemyModel);
                        }

                    }
                }
            }

        }
        /// <summary>
        /// Only the first target's enemy is asked to drop this hero before both lists are emptied;
        /// when Targets is already empty nothing happens, and allNewTargets is left as it is.
        /// </summary>
        public void ClearAllTargets()
        {
            if (Targets.Count > 0)
            {
                if (Targets[0].EnemyFindTargetController && Targets[0].EnemyFindTargetController.Target != null && Targets[0].EnemyFindTargetController.Target.Equals(HeroModel))
                {
                    Targets[0].EnemyFindTargetController.RemoveTarget(HeroModel);
                }

                Targets.Clear();
                allNewTargets.Clear();
            }

        }
        #endregion
    }
}
