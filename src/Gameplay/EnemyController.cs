/*
 * Base for an enemy's parts: Awake calls the virtual Initialize, which overrides extend after
 * calling base to get EnemyModel, and EnemyModel.OnEnable calls OnAppear.
 */
using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// Base of an enemy's parts.
    /// </summary>
    public class EnemyController : MonoBehaviour
    {
        public EnemyModel EnemyModel { get; private set; }

        void Awake()
        {
            Initialize();
        }
        public virtual void Initialize()
        {
            EnemyModel = GetComponent<EnemyModel>();
        }
        public virtual void OnAppear()
        {
        }
    }
}
