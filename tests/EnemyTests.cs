/*
 * Tests enemy behaviour against one melee hero at the origin on level 2: fighting back, which
 * enemies accept the hero as a target, animation state changes and the walk over nearby enemies.
 * Each test builds its scene, advances time with Step, then reads the Animator's played clip,
 * transform scale and controller states.
 */
using Gameplay;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class EnemyTests
{
    private readonly HeroModel hero;

    public EnemyTests()
    {
        // Reset runs before any builder, because engine state is static and would otherwise keep
        // objects from the previous test.
        Reset();
        SceneBuilder.Level(2);
        hero = SceneBuilder.Hero(Vector3.zero, rangeHero: false);
    }

    [Fact]
    public void EnemyHitInMeleeFightsBackFacingItsTargetOnEitherSideThenTurnsAlert()
    {
        EnemyModel enemy = SceneBuilder.Enemy("Enemy", new Vector3(1, 0, 0));
        EnemyModel onTheLeft = SceneBuilder.Enemy("OnTheLeft", new Vector3(-1.2f, 0, 0));
        onTheLeft.EnemyFindTargetController.Target = hero;
        Animator animator = enemy.GetComponent<Animator>();
        Step(0.1f);
        Assert.Equal("Attack", animator.PlayedState);
        // The enemy at x = 1 faces left toward the hero with an x scale of -1, while the one at x
        // = -1.2 keeps scale one to face right.
        Assert.Equal(new Vector3(-1, 1, 1), enemy.transform.localScale);
        Assert.Equal(Vector3.one, onTheLeft.transform.localScale);
        // Fighting back moves the enemy's controller into its alert state.
        Assert.Same(enemy.EnemyAnimationController.alertState, enemy.EnemyAnimationController.currentState);

        // One more frame drops the clip to idle, and the next attack only comes within the
        // following second.
        Step(0.1f);
        Assert.Equal(EnemyAnimationController.animIdle, animator.PlayedState);
        Step(1);
        Assert.Equal("Attack", animator.PlayedState);
    }

    [Fact]
    public void EnemyFightsBackOnlyIfItCanAttackDoesNotSearchAndHasNoTarget()
    {
        EnemyModel cannotAttack = SceneBuilder.Enemy("CannotAttack", new Vector3(10, 0, 0));
        // Sets the field named "canAttack" so this enemy refuses any target.
        SetField(cannotAttack, "canAttack", false);
        EnemyModel searching = SceneBuilder.Enemy("Searching", new Vector3(11, 0, 0));
        searching.EnemyFindTargetController.activeFindTarget = true;
        EnemyModel busy = SceneBuilder.Enemy("Busy", new Vector3(12, 0, 0));
        busy.EnemyFindTargetController.Target = searching;
        EnemyModel free = SceneBuilder.Enemy("Free", new Vector3(13, 0, 0));

        // Offers the hero to every enemy; only one that can attack, is not searching and has no
        // target takes it.
        foreach (EnemyModel enemy in new[] { cannotAttack, searching, busy, free })
        {
            hero.HeroFindTargetController.AddTargetForEnemy(enemy);
        }
        Assert.Null(cannotAttack.EnemyFindTargetController.Target);
        Assert.Null(searching.EnemyFindTargetController.Target);
        // An enemy that already has a target keeps it rather than switching to the hero.
        Assert.Same(searching, busy.EnemyFindTargetController.Target);
        Assert.Same(hero, free.EnemyFindTargetController.Target);
    }

    [Fact]
    public void EnemyHidesMakesItsSpecialAttackAndDiesSilencingItAfterwards()
    {
        EnemyModel enemy = SceneBuilder.Enemy("Enemy", new Vector3(10, 0, 0));
        EnemyAnimationController animation = enemy.EnemyAnimationController;
        Animator animator = enemy.GetComponent<Animator>();
        // Forcing the hiding state directly makes the next frame play the run-underground clip.
        animation.currentState = animation.hidingState;
        Step(0.1f);
        Assert.Equal(EnemyAnimationController.animRunUnderground, animator.PlayedState);

        animation.currentState.ToRunState();
        Assert.Same(animation.runState, animation.currentState);
        animation.currentState = animation.specialAttackState;
        animation.currentState.ToAttackState();
        Step(0.1f);
        // The enemy's special attack plays the clip name kept as a constant on the hero's
        // animation controller.
        Assert.Equal(HeroAnimationController.animSpecialAttack, animator.PlayedState);

        enemy.Dead();
        Assert.Same(animation.dieState, animation.currentState);
        Step(0.1f);
        Assert.Equal(EnemyAnimationController.animDie, animator.PlayedState);
        // After death, forcing the special attack state does not replace the die clip.
        animation.currentState = animation.specialAttackState;
        Step(0.1f);
        Assert.Equal(EnemyAnimationController.animDie, animator.PlayedState);
    }

    /// <summary>
    /// Self sits at x = 20 with near at distance 0.3, middle at 0.8 and far at 2; one Step lets the
    /// neighbour list fill before it is returned.
    /// </summary>
    private static NeighborEnemies Neighbours(out EnemyModel near, out EnemyModel middle, out EnemyModel far)
    {
        EnemyModel self = SceneBuilder.Enemy("Self", new Vector3(20, 0, 0));
        middle = SceneBuilder.Enemy("Middle", new Vector3(20.8f, 0, 0));
        near = SceneBuilder.Enemy("Near", new Vector3(20, 0.3f, 0));
        far = SceneBuilder.Enemy("Far", new Vector3(22, 0, 0));
        Step(0.1f);
        return self.GetComponent<NeighborEnemies>();
    }

    [Fact]
    public void NeighboursAreWalkedNearestFirstLeavingTheEnemyItself()
    {
        NeighborEnemies neighbours = Neighbours(out EnemyModel near, out EnemyModel middle, out _);
        EnumeratorHandle<EnemyModel> first = neighbours.GetFirst();
        EnumeratorHandle<EnemyModel> second = neighbours.GetNextEnemy(first);
        EnumeratorHandle<EnemyModel> end = neighbours.GetNextEnemy(second);

        Assert.Same(near, first.Value);
        Assert.Same(middle, second.Value);
        // The walk ends after middle, so far at distance 2 lies outside the default range, and the
        // finished handle keeps the last index.
        Assert.Equal(2, second.Count);
        Assert.Null(end.Value);
        Assert.Equal(second.Index, end.Index);
    }

    [Fact]
    public void NeighbourWalkStopsAtNumberOfEnemiesSkipsInactiveOnesAndFollowsTheRange()
    {
        NeighborEnemies neighbours = Neighbours(out EnemyModel near, out EnemyModel middle, out EnemyModel far);
        // Capping NumberOfEnemies at 1 stops the walk after the first neighbour.
        neighbours.NumberOfEnemies = 1;
        Assert.Null(neighbours.GetNextEnemy(neighbours.GetFirst()).Value);

        neighbours.NumberOfEnemies = 4;
        // A deactivated enemy is skipped, so middle becomes the first neighbour.
        near.gameObject.SetActive(false);
        Assert.Same(middle, neighbours.GetFirst().Value);

        // Widening the range to 300 brings far, at distance 2, into the walk after middle.
        neighbours.RangeInPixels = 300;
        Assert.Same(far, neighbours.GetNextEnemy(neighbours.GetFirst()).Value);
    }
}
