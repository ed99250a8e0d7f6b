/*
 * Holds the level's map, gem amount and active enemies, and measures distances between objects in
 * squared world units.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Gameplay
{
    /// <summary>
    /// The level being played: its map, its active enemies and the gems gained in it.
    /// </summary>
    public class GameData : SingletonMonoBehaviour<GameData>
    {
        /// <summary>
        /// Converts pixel parameters to units: 150 px is 1.5 units.
        /// </summary>
        public const float PIXEL_PER_UNIT = 100;

        [SerializeField]
        private int mapID;
        [SerializeField]
        private int actuallyGemAmount;
        #region Properties
        public int MapID { get { return mapID; } }
        public List<EnemyModel> ListActiveEnemy { get; } = new List<EnemyModel>();
        #endregion

        public float SqrDistance(GameObject a, GameObject b)
        {
            return (a.transform.position - b.transform.position).sqrMagnitude;
        }

        /// <summary>
        /// Squared values are compared, so sqrRange must be squared too (a 1.5-unit range is 2.25);
        /// the bound is inclusive.
        /// </summary>
        public bool IsInRange(GameObject a, GameObject b, float sqrRange)
        {
            return SqrDistance(a, b) <= sqrRange;
        }

        public int GetActuallyGemAmount()
        {
            return actuallyGemAmount;
        }
    }
}
