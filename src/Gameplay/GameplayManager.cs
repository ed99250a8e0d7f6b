using System.Collections.Generic;

namespace Gameplay
{
    /// <summary>
    /// Runs the level being played.
    /// </summary>
    public class GameplayManager : SingletonMonoBehaviour<GameplayManager>
    {
        public GameSpeedController gameSpeedController;

        /// <summary>
        /// Sends every active enemy back to the pool before the level is left.
        /// </summary>
        public void StartReload()
        {
            List<EnemyModel> enemies = GameData.Instance.ListActiveEnemy;
            for (int i = enemies.Count - 1; i >= 0; i--)
            {
                enemies[i].gameObject.SetActive(false);
            }
        }
    }
}
