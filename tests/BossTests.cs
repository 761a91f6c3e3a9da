/*
 * Builds a camera, a hero and a boss carrying every component the boss script uses, runs one
 * frame, then drives the boss by calling its hit and attack methods or setting its attack flags.
 * Each test then checks HP, experience, state name, layer, follower count, effects and animator
 * parameters. Animator values are read after further EngineHost.Frame calls, because the asserts
 * show they change from frame to frame: the hit flag is set one frame and cleared the next.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class BossTests : EngineTest
{
    ThirdPersonCharacter hero;
    StatController heroStats, stats;
    Animator animator;

    /// <summary>
    /// The hero starts with 100 HP, 5 experience per enemy hit and one following enemy; the boss
    /// hits for 15 and starts with the given HP against a maximum of 100. One 0.1 s frame runs
    /// before the boss is returned, so every test acts on objects that have already had a frame.
    /// </summary>
    MoveHelperBoss Boss(int hp)
    {
        new GameObject("Camera", typeof(Camera));
        hero = new GameObject("Hero", typeof(ThirdPersonCharacter), typeof(StatController)).GetComponent<ThirdPersonCharacter>();
        // One follower lets the kill test see the count drop to 0.
        hero.FollowingEnemies = 1;
        heroStats = hero.GetComponent<StatController>();
        heroStats.Hp = heroStats.MaxHp = 100;
        heroStats.ExpForEnemyHit = 5;
        var boss = new GameObject("Boss", typeof(Animator), typeof(NavMeshAgent), typeof(AttackController), typeof(StatController),
            typeof(WeaponManager), typeof(StatePatternEnemyBoss), typeof(MoveHelperBoss)).GetComponent<MoveHelperBoss>();
        boss.GetComponent<WeaponManager>().Damage = 15;
        stats = boss.GetComponent<StatController>();
        stats.MaxHp = 100;
        stats.Hp = hp;
        // The health bar's Image is what the asserts read: its fillAmount is expected to equal Hp
        // / MaxHp.
        stats.EnemiesHp = CampKit.Make<HpScript>();
        stats.EnemiesHp.Bar = stats.EnemiesHp.With<Image>();
        boss.Hero = hero;
        boss.AudioEnemyCtrl = CampKit.Make<AudioEnemyController>();
        boss.AudioEnemyCtrl.Source = boss.AudioEnemyCtrl.With<AudioSource>();
        boss.HitTransform = new GameObject("Sparks", typeof(ParticleSystem)).transform;
        animator = boss.GetComponent<Animator>();
        EngineHost.Frame(0.1f);
        return boss;
    }

    [Fact]
    public void AHitCostsHpGivesTheHeroExpAndKnocksTheBossBack()
    {
        MoveHelperBoss boss = Boss(100);
        boss.GetHit(30);
        // 100 - 30 = 70 HP, and the hero gains the 5 set by ExpForEnemyHit.
        Assert.Equal((70, 5), (stats.Hp, heroStats.Exp));
        Assert.Equal(0.7f, stats.EnemiesHp.Bar.fillAmount, 3);
        Assert.Equal("Knockback", boss.GetComponent<StatePatternEnemyBoss>().currentState);
        // A hit that does not kill leaves the layer at 0 and the follower count at 1.
        Assert.Equal((0, 1), (boss.gameObject.layer, hero.FollowingEnemies));
        Assert.True(boss.HitTransform.GetComponent<ParticleSystem>().isPlaying && boss.AudioEnemyCtrl.Source.isPlaying);

        // "Take Damage" is expected to be true on the next frame only and false on the frame
        // after.
        EngineHost.Frame(0.1f);
        Assert.True(animator.GetBool("Take Damage"));
        EngineHost.Frame(0.1f);
        Assert.False(animator.GetBool("Take Damage"));
    }

    [Fact]
    public void TheKillingHitLeavesTheBossDeadOnLayerEightWithOneFollowerFewer()
    {
        // 20 HP against a 30 damage hit: HP is expected to stop at 0 rather than -10, and the bar
        // at 0.
        MoveHelperBoss boss = Boss(20);
        boss.GetHit(30);
        Assert.Equal((0, 0f), (stats.Hp, stats.EnemiesHp.Bar.fillAmount));
        Assert.Equal("Dead", boss.GetComponent<StatePatternEnemyBoss>().currentState);
        // A dead boss moves to layer 8 and the hero's follower count falls from 1 to 0.
        Assert.Equal((8, 0), (boss.gameObject.layer, hero.FollowingEnemies));
        EngineHost.Frame(0.1f);
        Assert.True(animator.GetBool("Die"));

        // Hitting the dead boss again must leave HP at 0 and must not lower the follower count to
        // -1.
        boss.GetHit(30);
        Assert.Equal((0, 0), (stats.Hp, hero.FollowingEnemies));
    }

    [Fact]
    public void MakeHitCostsTheHeroTheWeaponsDamage()
    {
        // The hero's 100 HP less the weapon's 15 damage gives 85.
        Boss(100).MakeHit();
        Assert.Equal(85, heroStats.Hp);
    }

    [Fact]
    public void UpdateFeedsTheAnimatorAttacksForOneFrameAndTheFlyingSpeed()
    {
        MoveHelperBoss boss = Boss(100);
        boss.m_Attack = boss.m_CastSpell = true;
        // The boss starts at the origin, so the agent's next position lies 2 units forward.
        boss.GetComponent<NavMeshAgent>().nextPosition = boss.transform.position + new Vector3(0, 0, 2);
        EngineHost.Frame(0.5f);
        Assert.True(animator.GetBool("Melee Attack") && animator.GetBool("Cast Spell"));
        Assert.False(animator.GetBool("Spin Attack"));
        // 2 units over a 0.5 s frame gives a speed of 2 / 0.5 = 4, and the transform is expected
        // to end at the agent's position.
        Assert.Equal(4, animator.GetFloat("Fly Forward"), 3);
        Assert.Equal(new Vector3(0, 0, 2), boss.transform.position);

        // With no new attack flags and no movement, the next frame should clear both attack flags
        // and the flying speed.
        EngineHost.Frame(0.5f);
        Assert.False(animator.GetBool("Melee Attack") || animator.GetBool("Cast Spell"));
        Assert.Equal(0, animator.GetFloat("Fly Forward"), 3);
    }
}
