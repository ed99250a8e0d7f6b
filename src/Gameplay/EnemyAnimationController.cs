/*
 * Runs an enemy's animation state machine. Initialize builds six state objects that share this
 * controller and the Animator, OnAppear makes the run state current, and Update hands each frame
 * to whichever state is current.
 */
using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// Runs the enemy's animation states; an enemy appears running.
    /// </summary>
    public class EnemyAnimationController : EnemyController
    {
        public const string animIdle = "Idle";
        public const string animRun = "Run";
        public const string animDie = "Die";
        public const string animRunUnderground = "RunUnderground";

        public IEnemyState currentState;
        public IEnemyState alertState, attackState, dieState, runState, hidingState, specialAttackState;
        public EnemyFindTargetController enemyFindTargetController;

        public override void Initialize()
        {
            base.Initialize();
            Animator animator = GetComponent<Animator>();
            alertState = new AlertState(this, animator);
            attackState = new AttackState(this, animator);
            dieState = new DieState(this, animator);
            runState = new RunState(this, animator);
            hidingState = new HidingState(this, animator);
            specialAttackState = new SpecialAttackState(this, animator);
            enemyFindTargetController = GetComponent<EnemyFindTargetController>();
        }
        /// <summary>
        /// EnemyModel.OnEnable calls this, so an enemy brought back from the pool runs again,
        /// whatever state it was left in.
        /// </summary>
        public override void OnAppear()
        {
            base.OnAppear();
            currentState = runState;
        }
        void Update()
        {
            // OnAppear sets currentState before the first Update; the states and other code switch
            // it by assignment.
            currentState.UpdateState();
        }
    }
}
