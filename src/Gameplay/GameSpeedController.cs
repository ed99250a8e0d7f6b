using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// The speed the game runs at.
    /// </summary>
    public class GameSpeedController : MonoBehaviour
    {
        public void UnPauseGame()
        {
            Time.timeScale = 1;
        }
    }
}
