/*
 * Base for a hero's parts: Awake calls the virtual Initialize, HeroModel calls OnAppear, OnDead
 * and OnReturnPool, and Update is virtual, so overrides must call base.Update.
 */
using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// Base of a hero's parts.
    /// </summary>
    public class HeroController : MonoBehaviour
    {
        public HeroModel HeroModel { get; private set; }

        void Awake()
        {
            Initialize();
        }
        public virtual void Initialize()
        {
            HeroModel = GetComponent<HeroModel>();
        }
        public virtual void OnAppear()
        {
        }
        public virtual void OnDead()
        {
        }
        public virtual void OnReturnPool()
        {
        }
        public virtual void Update()
        {
        }
    }
}
