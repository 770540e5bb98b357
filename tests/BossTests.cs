/*
 * Plays scripted scenes through the Game helpers: Start loads a level, Do runs text commands such
 * as put, axis, wait, touch, leave and send, and Get and Go look up components and objects by
 * name. The first test follows the first boss from its arena trigger through the intro, each hit
 * of the battle and its death to the victory music. The second test checks that the second arena
 * freezes the player only until its battle begins.
 */
using UnityEngine;
using Xunit;
using static Game;

public class BossTests
{
    static characterMove Move => Get<characterMove>("Player");

    [Fact]
    public void BossFightRunsFromTheArenaToVictory()
    {
        Start("Level1");
        Do("put Player 208 1", "axis Horizontal -1", "wait 0.05", "axis Horizontal 0", "wait 0.05");
        Do("touch Player BossZone", "leave Player BossZone", "wait 0.05");
        var boss = Get<BossController>("Boss");
        var health = Get<BossHealth>("BodyTrigger");
        Assert.False(Get<BoxCollider>("BossZone").isTrigger);
        Assert.True(boss.bossAwake);
        Assert.True(Get<Animator>("Boss").GetBool("IsAwake"));
        Assert.False(Move.enabled);
        Assert.True(Move.faceRh);
        Assert.Equal("ghoulIdle", Get<Animator>("Player").state);
        Assert.True(Get<smoothFollow>("Main Camera").bossCamActive);
        Assert.Equal("newBoss", Get<AudioSource>("AudioManager").clip.name);
        Do("touch PlayerWeapon BodyTrigger");
        Assert.Equal(32, health.bossHealth);

        Do("send Boss EnableBossBt", "wait 1.2");
        Assert.True(boss.inBattle);
        Assert.True(Move.enabled);
        Assert.Equal("attack", Get<Animator>("Boss").state);
        // Hits 1 to 12 must leave the Boss material, hits 13 to 16 must show BossHurt, and the
        // sixteenth must leave the boss dead.
        for (int hit = 1; hit <= 16; hit++)
        {
            Do("touch PlayerWeapon BodyTrigger");
            Assert.Equal(hit < 13 ? "Boss" : "BossHurt", Get<MeshRenderer>("BossModel").material.name);
        }
        Assert.True(health.bossDead);
        Assert.False(boss.bossAwake || boss.inBattle);
        Assert.False(Get<CapsuleCollider>("BodyTrigger").enabled || Get<BoxCollider>("Sword").enabled || Get<SphereCollider>("Head").enabled);
        Assert.False(Go("BossHealthBar").activeSelf);
        Assert.False(Get<smoothFollow>("Main Camera").bossCamActive);
        // Clearing the state lets the last check prove that the player animator is set back to
        // Blend Tree during the wait.
        Get<Animator>("Player").state = null;
        Do("wait 2.25");
        var music = Get<AudioSource>("AudioManager");
        Assert.Equal("victoryPlayer", music.lastOneShot.name);
        Assert.Equal("demo2End", music.clip.name);
        // The outro music must be scheduled about 5.8 s after the current DSP time, within 0.1 s.
        Assert.Equal(AudioSettings.dspTime + 5.8, music.scheduledAt, 0.1);
        Assert.Equal("Blend Tree", Get<Animator>("Player").state);
    }

    [Fact]
    public void ElbevelArenaLocksThePlayerInUntilItsBattleStarts()
    {
        Start("Level2");
        Do("touch Player ElbevelZone");
        var boss = Get<ElbevelController>("BossElbevel");
        Assert.False(Get<BoxCollider>("ElbevelZone").isTrigger);
        Assert.True(boss.bossAwake);
        Assert.False(Move.enabled);
        Assert.Equal("ghoulIdle", Get<Animator>("Player").state);
        Do("send BossElbevel EnableBossBt");
        Assert.True(boss.inBattle);
        Assert.True(Move.enabled);
        // A second touch after the battle starts must not freeze the player again.
        Do("touch Player ElbevelZone");
        Assert.True(Move.enabled);
    }
}
