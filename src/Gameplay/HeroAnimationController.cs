/*
 * Runs the hero's animation state machine. Initialize builds four states that share this
 * controller and the Animator and makes the idle state current. Each Update, after base.Update,
 * runs the current state; other code switches it by assigning currentState.
 */
using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// Runs the hero's animation states; the hero starts idle.
    /// </summary>
    public class HeroAnimationController : HeroController
    {
        public const string animSpecialAttack = "SpecialAttack";
        public const string animSpecialState = "SpecialState";

        public IHeroState currentState;
        public IHeroState idleState, attackState, specialAttackState, specialState;

        public override void Initialize()
        {
            base.Initialize();
            Animator animator = GetComponent<Animator>();
            idleState = new HeroIdleState(this, animator);
            attackState = new HeroAttackState(this, animator);
            specialAttackState = new HeroSpecialAttackState(this, animator);
            specialState = new HeroSpecialState(this, animator);
            // This is set only in Initialize, so a hero reactivated from the pool keeps the state
            // it had.
            currentState = idleState;
        }
        public override void Update()
        {
            base.Update();
            currentState.UpdateState();
        }
    }
}
