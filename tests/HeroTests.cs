/*
 * Tests a ranged hero at the origin on level 2: which enemies it targets and drops, when it
 * switches target, how it attacks, when it walks back to its post and which special clips play.
 * Each test resets the static engine, builds a scene, steps time and then checks the controller's
 * target list, OnTargetRemoved events, movement flags and played clips. Tests run one at a time
 * because they all share that static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Gameplay;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HeroTests
{
    private readonly HeroModel hero;

    public HeroTests()
    {
        Reset();
        SceneBuilder.Level(2);
        hero = SceneBuilder.Hero(Vector3.zero, rangeHero: true);
    }

    /// <summary>
    /// The controller's own list, so a test can add to it directly as well as read it.
    /// </summary>
    private List<EnemyModel> Targets
    {
        get { return hero.HeroFindTargetController.Targets; }
    }

    [Fact]
    public void HeroTargetsTheNearestEnemyInView()
    {
        // At 3.5 the enemy lies beyond the radius of 3 the hero draws, so no target is taken.
        SceneBuilder.Enemy("OutOfView", new Vector3(3.5f, 0, 0));
        Step(0.1f);
        Assert.Empty(Targets);

        SceneBuilder.Enemy("Far", new Vector3(2.5f, 0, 0));
        EnemyModel near = SceneBuilder.Enemy("Near", new Vector3(0, -2, 0));
        Step(0.1f);
        // Both enemies are in view, but only the nearer one, at distance 2, is kept as a target.
        Assert.Equal(new[] { near }, Targets);
    }

    [Fact]
    public void AirEnemiesNeedAnAirCapableHeroWhoseSearchesKeepToOneUndergroundFlag()
    {
        EnemyModel bat = SceneBuilder.Enemy("Bat", new Vector3(2.5f, 0, 0), isAir: true);
        EnemyModel mole = SceneBuilder.Enemy("Mole", new Vector3(2, 0, 0), isUnderground: true);
        Step(0.1f);
        Assert.Equal(new[] { mole }, Targets);

        // Allowing air enemies and clearing the list makes the next search pick the bat over the
        // nearer mole.
        SetField(hero.HeroFindTargetController, "canAttackAirEnemy", true);
        hero.HeroFindTargetController.ClearAllTargets();
        Step(0.1f);
        Assert.Equal(new[] { bat }, Targets);

        // Switching looks only at underground enemies.
        SceneBuilder.Enemy("Orc", new Vector3(0.8f, 0, 0));
        Step(0.1f);
        Assert.Equal(new[] { bat }, Targets);
        // Moving the mole to 0.9, nearer than the bat at 2.5, makes the hero switch back to it.
        mole.transform.position = new Vector3(0.9f, 0, 0);
        Step(0.1f);
        Assert.Equal(new[] { mole }, Targets);
    }

    [Fact]
    public void RangeHeroSwitchesToACloserEnemyButNotDuringAMeleeAttack()
    {
        EnemyModel far = SceneBuilder.Enemy("Far", new Vector3(0.8f, 0, 0));
        Step(0.1f);
        // An enemy just behind the current target at 0.8 does not cause a switch.
        SceneBuilder.Enemy("Farther", new Vector3(0.9f, 0, 0));
        Step(0.1f);
        Assert.Equal(new[] { far }, Targets);
        List<EnemyModel> removed = new List<EnemyModel>();
        hero.HeroFindTargetController.OnTargetRemoved += removed.Add;

        EnemyModel close = SceneBuilder.Enemy("Close", new Vector3(0.4f, 0, 0));
        Step(0.1f);
        Assert.Equal(new[] { close }, Targets);
        // Switching to the closer enemy raises OnTargetRemoved once, for the enemy given up.
        Assert.Equal(new[] { far }, removed);

        // At 0.4 the hero is already in melee, so the nearer enemy at 0.2 does not take the
        // target.
        SceneBuilder.Enemy("Closer", new Vector3(0.2f, 0, 0));
        Step(0.1f);
        Assert.Equal(new[] { close }, Targets);
    }

    [Fact]
    public void TargetsThatDieLeaveOrWalkOutOfViewAreDroppedAndFreed()
    {
        // Allows three targets; the other hero at x = 20 is only there to be some other enemy
        // target.
        SetField(hero.HeroFindTargetController, "desiredTargetsNumber", 3);
        HeroModel otherHero = SceneBuilder.Hero(new Vector3(20, 0, 0), rangeHero: false);
        EnemyModel dying = SceneBuilder.Enemy("Dying", new Vector3(2, 0, 0));
        EnemyModel leaving = SceneBuilder.Enemy("Leaving", new Vector3(0, 2, 0));
        EnemyModel walking = SceneBuilder.Enemy("Walking", new Vector3(-2, 0, 0));
        // Three frames are stepped so all three enemies are gathered before the count is checked.
        Step(0.1f);
        Step(0.1f);
        Step(0.1f);
        Assert.Equal(3, Targets.Count);
        List<EnemyModel> removed = new List<EnemyModel>();
        hero.HeroFindTargetController.OnTargetRemoved += removed.Add;
        dying.EnemyFindTargetController.Target = otherHero;
        leaving.EnemyFindTargetController.Target = otherHero;
        walking.EnemyFindTargetController.Target = hero;

        dying.Dead();
        leaving.gameObject.SetActive(false);
        // At x = -4 the enemy has walked out of the hero's view radius of 3.
        walking.transform.position = new Vector3(-4, 0, 0);
        Step(0.1f);

        Assert.Empty(Targets);
        Assert.Equal(3, removed.Count);
        // A dead enemy is always freed; a living one only from this hero.
        Assert.Null(dying.EnemyFindTargetController.Target);
        Assert.Same(otherHero, leaving.EnemyFindTargetController.Target);
        Assert.Null(walking.EnemyFindTargetController.Target);
    }

    [Fact]
    public void TargetsAreClearedWhenTheHeroDiesReturnsToPoolOrAppearsAndNoSearchWhileDeadOrMoving()
    {
        EnemyModel enemy = SceneBuilder.Enemy("Enemy", new Vector3(2, 0, 0));
        Step(0.1f);
        enemy.EnemyFindTargetController.Target = hero;
        // Death clears the list at once and frees the enemy that was targeting this hero; the
        // following Step finds nothing while dead.
        hero.Dead();
        Assert.Empty(Targets);
        Assert.Null(enemy.EnemyFindTargetController.Target);
        Step(0.1f);
        Assert.Empty(Targets);

        hero.gameObject.SetActive(false);
        // Adding while inactive shows that reactivation clears the list.
        Targets.Add(enemy);
        hero.gameObject.SetActive(true);
        Assert.Empty(Targets);

        // While the hero is marked as moving no search happens; the frame after that finds the
        // enemy again.
        hero.HeroMovementController.isMoving = true;
        Step(0.1f);
        Assert.Empty(Targets);

        Step(0.1f);
        Assert.Equal(new[] { enemy }, Targets);
        hero.gameObject.SetActive(false);
        Assert.Empty(Targets);
    }

    [Fact]
    public void EditorDrawsTheSelectedHerosViewAndRange()
    {
        // Gizmo output goes to the console, so it is captured and the console is restored before
        // the asserts.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        hero.HeroFindTargetController.OnDrawGizmosSelected();
        Console.SetOut(console);

        Assert.Contains("radius 3, " + Color.red, output.ToString());
        Assert.Contains("radius 1.5, " + Color.green, output.ToString());
    }

    [Fact]
    public void MeleeHeroFacesItsTargetAttacksOncePerCooldownAndReturnsToIdle()
    {
        HeroModel melee = SceneBuilder.Hero(new Vector3(10, 0, 0), rangeHero: false);
        EnemyModel enemy = SceneBuilder.Enemy("Enemy", new Vector3(9, 0, 0));
        Step(0.1f);

        Assert.Equal("MeleeAttack", melee.GetComponent<Animator>().Trigger);
        // The enemy at x = 9 is left of the melee hero at x = 10, hence the x scale of -1.
        Assert.Equal(new Vector3(-1, 1, 1), melee.transform.localScale);
        Assert.Same(melee.HeroAnimationController.idleState, melee.HeroAnimationController.currentState);
        // The melee hit makes the enemy fight back and target this hero.
        Assert.Same(melee, enemy.EnemyFindTargetController.Target);

        enemy.EnemyFindTargetController.Target = null;
        // Half a second after the hit the cooldown has not passed, so no new attack re-targets the
        // enemy; the next half second brings one.
        Step(0.5f);
        Assert.Null(enemy.EnemyFindTargetController.Target);
        Step(0.5f);
        Assert.Same(melee, enemy.EnemyFindTargetController.Target);
    }

    [Fact]
    public void RangeHeroShootsFromAfarAndFightsInMeleeUpClose()
    {
        EnemyModel enemy = SceneBuilder.Enemy("Enemy", new Vector3(1, 0, 0));
        Animator animator = hero.GetComponent<Animator>();
        Step(0.1f);
        Assert.Equal("RangeAttack", animator.PlayedState);
        Assert.Equal(Vector3.one, hero.transform.localScale);
        // A ranged shot does not make the enemy fight back; a melee hit at 0.3 does.
        Assert.Null(enemy.EnemyFindTargetController.Target);

        enemy.transform.position = new Vector3(0.3f, 0, 0);
        Step(1);
        Assert.Equal("MeleeAttack", animator.PlayedState);
        Assert.Same(hero, enemy.EnemyFindTargetController.Target);
    }

    [Fact]
    public void IdleHeroWithoutATargetWalksBackToItsPostAfterFiveSeconds()
    {
        hero.transform.position = new Vector3(-2, 0, 0);
        // Five idle seconds away from the post at the origin are not enough to start walking; the
        // sixth is.
        for (int second = 0; second < 5; second++)
        {
            Step(1);
            Assert.False(hero.HeroMovementController.isMoving);
        }
        Step(1);
        Assert.True(hero.HeroMovementController.isMoving);

        // Two more seconds bring the hero exactly back to the origin, where it stops.
        Step(1);
        Step(1);
        Assert.Equal(Vector3.zero, hero.transform.position);
        Assert.False(hero.HeroMovementController.isMoving);
    }

    [Fact]
    public void IdleWaitRestartsWhileAttackingAndAHeroWithATargetStays()
    {
        hero.transform.position = new Vector3(-2, 0, 0);
        EnemyModel enemy = SceneBuilder.Enemy("Enemy", new Vector3(-1, 0, 0));
        // Half-second frames: the attack fires on every other one, the idle wait runs on the rest.
        for (int frame = 0; frame < 8; frame++)
        {
            Step(0.5f);
        }
        // After eight half-second frames of fighting, the enemy leaves and five more idle seconds
        // still do not start the walk, since the wait restarted during the attacks.
        enemy.gameObject.SetActive(false);
        for (int second = 0; second < 5; second++)
        {
            Step(1);
        }
        Assert.False(hero.HeroMovementController.isMoving);

        // The watcher at 0.5 becomes a target, and a hero with a target does not walk back; once
        // it goes the hero starts moving.
        EnemyModel watcher = SceneBuilder.Enemy("Watcher", new Vector3(0.5f, 0, 0));
        Step(1);
        Step(1);
        Assert.False(hero.HeroMovementController.isMoving);
        watcher.gameObject.SetActive(false);
        Step(1);
        Assert.True(hero.HeroMovementController.isMoving);
    }

    [Fact]
    public void SpecialAttackAndSpecialStateClipsPlayOnlyWhileAlive()
    {
        HeroAnimationController animation = hero.HeroAnimationController;
        Animator animator = hero.GetComponent<Animator>();
        animation.currentState = animation.specialAttackState;
        Step(0.1f);
        Assert.Equal(HeroAnimationController.animSpecialAttack, animator.PlayedState);
        animation.currentState = animation.specialState;
        Step(0.1f);
        Assert.Equal(HeroAnimationController.animSpecialState, animator.PlayedState);

        // Once dead, forcing the special attack state leaves the special state clip playing.
        hero.Dead();
        animation.currentState = animation.specialAttackState;
        Step(0.1f);
        Assert.Equal(HeroAnimationController.animSpecialState, animator.PlayedState);
    }
}
