/*
 * Tracks the other active enemies near this enemy, sorted nearest first. The list is rebuilt from
 * GameData.ListActiveEnemy every frame, when the enemy appears and whenever RangeInPixels is set,
 * keeping inRangeEnemies and enemySquaredDistances in step index for index. Callers walk it with
 * GetFirst and GetNextEnemy, which yield at most numberOfEnemies active neighbours.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Gameplay
{
    public class NeighborEnemies : EnemyController
    {
        [SerializeField]
        private float rangeInPixels = 100;
        [SerializeField]
        private int numberOfEnemies = 4;
        [SerializeField]
        private List<EnemyModel> inRangeEnemies = new List<EnemyModel>();

        #region Square_Distances
        // keep track of the squared distances as it's used multiple times when inserting into the list
        private List<float> enemySquaredDistances = new List<float>();
        #endregion Square_Distances

        /// <summary>
        /// Changing this does not rebuild the list; it only caps how many neighbours GetNextEnemy
        /// yields.
        /// </summary>
        public int NumberOfEnemies { get { return numberOfEnemies; } set { numberOfEnemies = value; } }

        public float RangeInPixels
        {
            get
            {
                return rangeInPixels;
            }
            set
            {
                rangeInPixels = value;
                RefreshInRangeNeighborsList();
            }
        }



        public EnumeratorHandle<EnemyModel> GetFirst()
        {
            return GetNextEnemy(new EnumeratorHandle<EnemyModel>(0, -1, null));
        }

        /// <summary>
        /// Resumes after current.Index and returns the next enabled neighbour with Count raised by
        /// one; when the cap is reached or no enabled neighbour remains, Value is null and Count
        /// and Index stay as they were. E.g. with a cap of 4, a handle with Count 4 ends the walk
        /// at once.
        /// </summary>
        public EnumeratorHandle<EnemyModel> GetNextEnemy(EnumeratorHandle<EnemyModel> current)
        {
            var ret = new EnumeratorHandle<EnemyModel>(current.Count, current.Index, null);
            if (current.Count >= numberOfEnemies)
            {
                return ret;
            }

            for (int i = current.Index + 1; i < inRangeEnemies.Count; i++)
            {
                EnemyModel p = inRangeEnemies[i];
                if (p.isActiveAndEnabled)
                {
                    ret.Index = i;
                    ret.Count++;
                    ret.Value = p;
                    break;
                }
            }

            return ret;
        }
        public override void OnAppear()
        {
            base.OnAppear();
            RefreshInRangeNeighborsList();
        }
        // Update is called once per frame
        void Update()
        {
            RefreshInRangeNeighborsList();
        }

        private void RefreshInRangeNeighborsList()
        {
            inRangeEnemies.Clear();
            enemySquaredDistances.Clear();

            List<EnemyModel> list = GameData.Instance.ListActiveEnemy;
            for (int i = 0; i < list.Count; ++i)
            {
                EnemyModel p = list[i];
                if (p != EnemyModel)
                {
                    TryAddEnemyToNeighborsList(p);
                }
            }
        }

        /// <summary>
        /// The pixel range is converted to world units and squared to compare with sqrMagnitude;
        /// insertion goes before the first larger distance, so with distances 1, 4, 9 a new 5 lands
        /// at index 2, and ties go after existing equals.
        /// </summary>
        private bool TryAddEnemyToNeighborsList(EnemyModel enemyModel)
        {
            float view = RangeInPixels / GameData.PIXEL_PER_UNIT;
            view = view * view;
            float sqrMagnitude = (EnemyModel.CachedPosition - enemyModel.CachedPosition).sqrMagnitude;

            if (sqrMagnitude > view)
            {
                return false;
            }

            // add it to the proper place in the list
            for (int i = 0; i < inRangeEnemies.Count; i++)
            {
                if (sqrMagnitude < enemySquaredDistances[i])
                {
                    inRangeEnemies.Insert(i, enemyModel);
                    enemySquaredDistances.Insert(i, sqrMagnitude);
                    return true;
                }
            }

            inRangeEnemies.Add(enemyModel);
            enemySquaredDistances.Add(sqrMagnitude);
            return true;
        }


    }

}
