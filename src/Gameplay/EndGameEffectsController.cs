/*
 * Plays random celebration effects once RandomEffect has been called. After that, Update counts
 * time and every 1.5 seconds schedules PlayEffect with a further random delay of 1 to 4 seconds,
 * so several scheduled calls can be pending at once. Each PlayEffect picks one or two entries from
 * listEffects, possibly the same one twice, and restarts its animation at a random position and
 * rotation.
 */
using UnityEngine;
using UnityEngine.Advertisements;

namespace Gameplay
{
    public class EndGameEffectsController : MonoBehaviour
    {

        public GameObject[] listEffects;
        bool started = false;
        float countTime;
        float timeDelay = 1.5f;
        public void Update()
        {
            if (!started)
            {
                return;
            }
            // Every timeDelay seconds another batch of effects is scheduled.
            countTime += Time.deltaTime;
            if (countTime >= timeDelay)
            {
                countTime = 0;
                GetEffects();
            }
        }
        public void RandomEffect()
        {
            started = true;
        }
        void GetEffects()
        {
            Invoke("PlayEffect", Random.Range(1.0f, 4.0f));

        }
        void PlayEffect()
        {
            // Integer Random.Range excludes the upper bound, so this is 1 or 2.
            int rand = Random.Range(1, 3);

            for (int i = 0; i < rand; i++)
            {
                GameObject effect = listEffects[Random.Range(0, listEffects.Length)];
                effect.transform.localScale = Vector3.one;
                effect.transform.localPosition = new Vector3(Random.Range(-300f, 300f), Random.Range(-100f, 300f), 0);
                effect.transform.eulerAngles = new Vector3(0, 0, Random.Range(0f, 360f));
                effect.GetComponent<UnityAnimation>().Stop();
                effect.GetComponent<UnityAnimation>().Play();
            }
        }
    }
}
