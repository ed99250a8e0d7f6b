using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// Plays and stops the Animation of its object.
    /// </summary>
    public class UnityAnimation : MonoBehaviour
    {
        public void Play()
        {
            GetComponent<Animation>().Play();
        }
        public void Stop()
        {
            GetComponent<Animation>().Stop();
        }
    }
}
