/*
 * Tests the first level's three enemies and the respawn list on the EnemyManager. It covers the
 * melee Enemy01 chasing, attacking and heading back, the Archer aiming and shooting, and the
 * Spawner gate sending Rollers. Each enemy's hit cooldown, death, health drop and removal are
 * checked, along with a dead Archer being recreated after a checkpoint and kill box.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Game;

public class EnemyTests
{
    static GeneralSpwaner Spawner => Get<GeneralSpwaner>("EnemyManager");

    [Fact]
    public void MeleeEnemyChasesAttacksGoesHomeAndDiesInTwoHits()
    {
        Start("Level1");
        var nav = Get<NavMeshAgent>("Enemy01");
        var anim = Get<Animator>("Enemy01");
        // At x 20 the agent is moving and its destination is the player's spot.
        Do("put Player 20 1", "wait 0.05");
        Assert.False(nav.isStopped);
        Near(new Vector3(20f, 1f, 0f), nav.destination);
        Do("put Player 28 1", "wait 0.05");
        Assert.Equal("attack", anim.state);
        // Clearing the state shows that the attack repeats: none comes in the next 0.5 s, and a
        // new one comes by 0.6 s.
        anim.state = null;
        Do("wait 0.5");
        Assert.Null(anim.state);
        Do("wait 0.1");
        Assert.Equal("attack", anim.state);
        // With the player back at x 0 the agent turns to (30, 1, 0) and is stopped 0.02 s later.
        Do("put Player 0 1", "wait 0.02");
        Near(new Vector3(30f, 1f, 0f), nav.destination);
        Do("wait 0.02");
        Assert.True(nav.isStopped);

        // The leave and the 0.5 s wait put the second hit past the cooldown, so two hits kill.
        Do("touch PlayerWeapon Enemy01", "leave PlayerWeapon Enemy01", "wait 0.5", "touch PlayerWeapon Enemy01");
        Assert.False(Get<enemy01Health>("Enemy01").IsAlive);
        Assert.True(Spawner.reSPlist[0].isDead);
        Assert.Equal(1, Count("HealthItem(Clone)"));
        // The body sinks below y 1 within 1.5 s and is gone 0.55 s after that.
        Do("wait 1.5");
        Assert.True(Go("Enemy01").transform.position.y < 1f);
        Do("wait 0.55");
        Assert.Null(Go("Enemy01"));
    }

    [Fact]
    public void MeleeEnemyIgnoresHitsInsideItsCooldown()
    {
        Start("Level1");
        // Hits land at 0.5 s and 0.9 s, and the second is ignored; one at 1.0 s counts, so the
        // cooldown ends between 0.4 and 0.5 s.
        Do("wait 0.5", "touch PlayerWeapon Enemy01", "wait 0.4", "touch PlayerWeapon Enemy01");
        Assert.True(Get<enemy01Health>("Enemy01").IsAlive);
        Do("wait 0.1", "touch PlayerWeapon Enemy01");
        Assert.False(Get<enemy01Health>("Enemy01").IsAlive);
    }

    [Fact]
    public void ArcherAimsShootsAndDies()
    {
        Start("Level1");
        Do("put Player 50 1", "wait 0.05");
        Assert.True(Get<Animator>("Archer").GetBool("IsAttack"));
        Near(Vector3.left, -Go("Archer").transform.right);
        Do("send Archer FireArcher");
        var arrow = Get<Rigidbody>("Arrow(Clone)");
        Near(Go("ArrowSpawn").transform.position, arrow.transform.position);
        // Dividing by 650 gives the unit left vector, so the arrow flies left at 650 units a
        // second.
        Near(Vector3.left, arrow.velocity / 650f);

        Do("wait 0.5", "touch PlayerWeapon Archer", "wait 0.5", "touch PlayerWeapon Archer");
        Assert.False(Get<Enemy02Health>("Archer").IsAlive);
        Assert.True(Spawner.reSPlist[1].isDead);
        Assert.Equal(1, Count("HealthItem(Clone)"));
        Do("wait 1.05");
        Assert.Null(Go("Archer"));
    }

    [Fact]
    public void SpawnerGateSendsRollersWhileThePlayerIsNearAndDiesInThreeHits()
    {
        Start("Level1");
        Do("wait 0.6");
        Assert.Equal(0, Count("Roller(Clone)"));
        Do("put Player 80 1", "wait 0.05");
        Assert.Equal(1, Count("Roller(Clone)"));
        Near(Go("SpawnInit").transform.position, Go("Roller(Clone)").transform.position);
        Do("wait 1.7");
        Assert.Equal(2, Count("Roller(Clone)"));
        Do("touch PlayerWeapon Roller(Clone)", "wait 0.02");
        Assert.Equal(1, Count("Roller(Clone)"));
        Assert.Equal(1, Count("Explosion(Clone)"));
        // Away from the gate, the remaining Roller is gone within 5.6 s and no new one comes.
        Do("put Player 0 1", "wait 5.6");
        Assert.Equal(0, Count("Roller(Clone)"));

        // Counted hits at 0, 0.5 and 1.2 s kill it; the one at 0.6 s falls inside the cooldown and
        // does not count.
        Do("touch PlayerWeapon Spawner", "wait 0.5", "touch PlayerWeapon Spawner", "wait 0.1", "touch PlayerWeapon Spawner");
        Assert.True(Get<SpawnerHealth>("Spawner").IsAlive);
        Do("wait 0.6", "touch PlayerWeapon Spawner");
        Assert.False(Get<SpawnerHealth>("Spawner").IsAlive);
        Assert.True(Spawner.reSPlist[2].isDead);
        Assert.True(Get<Animator>("Spawner").GetBool("EnemyDie"));
        Assert.Equal(1, Count("HealthItem(Clone)"));
        Do("wait 1.25");
        Assert.Null(Go("Spawner"));
    }

    [Fact]
    public void SpawnerStopsAtGameOver()
    {
        Start("Level1");
        gameManager.instance.Gameover = true;
        Do("put Player 80 1", "wait 0.5");
        Assert.Equal(0, Count("Roller(Clone)"));
    }

    [Fact]
    public void RespawnListRecordsEnemiesAndRecreatesTheDeadOnes()
    {
        Start("Level1");
        var list = Spawner.reSPlist;
        Assert.Equal(new[] { 0, 1, 2 }, list.Select(e => e.type));
        Assert.Equal(new[] { 0, 1, 2 }, list.Select(e => e.index));
        Near(new Vector3(60f, 1f, 0f), list[1].enemCoord);
        // The Archer is killed, then the checkpoint and kill box touches lead to its recreation
        // 1.25 s later at its recorded spot.
        Do("wait 0.5", "touch PlayerWeapon Archer", "wait 0.5", "touch PlayerWeapon Archer", "wait 1.1");
        Do("touch Player CheckPoint", "touch Player KillBox", "wait 1.25");
        Assert.False(list[1].isDead);
        var archer = Go("Archer(Clone)");
        Near(new Vector3(60f, 1f, 0f), archer.transform.position);
        Assert.Equal(1, archer.GetComponent<Enemy02Health>().index);
        // Enemy01, still alive, is not created a second time.
        Assert.Equal(1, Count("Enemy01"));
    }
}
