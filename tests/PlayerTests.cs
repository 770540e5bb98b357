/*
 * Drives the player in Level1 through simulated input and trigger contacts: running and facing,
 * grounded jumps, ledge grabs, moving platforms, damage with its cooldowns and immunities, death,
 * respawn and game over. The Move, Health and Anim properties look up their components on every
 * use, because each test calls Start again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class PlayerTests
{
    static characterMove Move => Get<characterMove>("Player");
    static playerHealth Health => Get<playerHealth>("Player");
    static Animator Anim => Get<Animator>("Player");

    [Fact]
    public void PlayerRunsFlipsJumpsOnTheGroundAndAttacks()
    {
        Start("Level1");
        // Half a left axis gives an x velocity of -4.1, a Speed parameter of 0.5 and a left-facing
        // player, and full right turns it back.
        Do("axis Horizontal -0.5", "wait 0.1");
        Assert.Equal(-4.1f, Get<Rigidbody>("Player").velocity.x, 3);
        Assert.False(Move.faceRh);
        Assert.Equal(0.5f, Anim.GetFloat("Speed"));
        Do("axis Horizontal 1", "wait 0.1");
        Assert.True(Move.faceRh);
        Do("press Jump", "press Fire1", "wait 0.02");
        Assert.True(Anim.GetBool("IsJump"));
        Assert.True(Anim.GetBool("Attacking"));
        Assert.True(Get<Rigidbody>("Player").velocity.y > 0f);
    }

    [Fact]
    public void JumpsOnTheGroundAnywhereAlongItButNotInTheAir()
    {
        Start("Level1");
        // At y 5 the player is airborne and Jump does nothing. At y 1 it is grounded, and the jump
        // sets y velocity to exactly JumpSpeed, 600.
        Do("put Player 30 5", "press Jump", "wait 0.02");
        Assert.False(Anim.GetBool("IsJump"));
        Assert.Equal(0f, Get<Rigidbody>("Player").velocity.y);
        Do("put Player 30 1", "press Jump", "wait 0.02");
        Assert.True(Anim.GetBool("IsJump"));
        Assert.Equal(600f, Get<Rigidbody>("Player").velocity.y);
    }

    [Fact]
    public void LedgeGrabTurnsHoldsAndReleasesThePlayer()
    {
        Start("Level1");
        // After walking left, touching the ledge turns the player to face right and snaps it to
        // (139.6, 3.8, 0) as a kinematic body with movement off.
        Do("axis Horizontal -1", "wait 0.1", "axis Horizontal 0", "touch Player Ledge", "wait 0.1");
        Assert.True(Move.faceRh);
        Near(new Vector3(139.6f, 3.8f, 0f), Go("Player").transform.position);
        Assert.True(Get<Rigidbody>("Player").isKinematic);
        Assert.True(Anim.GetBool("inGrab"));
        Assert.False(Move.enabled);
        // ValidateGrab plus up input ends the grab and enables movement, but the body stays
        // kinematic until ResetMove, so both calls are needed.
        Do("send Player ValidateGrab", "axis Vertical 1", "wait 0.05");
        Assert.True(Move.enabled);
        Assert.False(Anim.GetBool("inGrab"));
        Do("send Player ResetMove");
        Assert.False(Get<Rigidbody>("Player").isKinematic);
    }

    [Fact]
    public void PlatformsGoBetweenTheirPostsAndCarryThePlayerLeftRightOrDown()
    {
        Start("Level1");
        var player = Go("Player").transform;
        // One second on PlatformH carries the player to about x -3.5. PlatformV sets setPlayerUp,
        // and after leaving it the player stays at y 1.
        Do("touch Player PlatformH", "wait 1", "leave Player PlatformH");
        Assert.Equal(-3.5f, player.position.x, 0.1f);
        Do("touch Player PlatformV", "wait 0.5", "leave Player PlatformV");
        Assert.Equal(Vector3.up, Get<VMovement>("PlatformV").setPlayerUp);
        Assert.Equal(1f, player.position.y);
        // Once off, the player no longer moves with PlatformH, which by then is between 116.5 and
        // 120 and heading right. Standing on PlatformV again lowers the player to about y -0.75.
        Do("wait 1.5");
        Assert.Equal(-3.5f, player.position.x, 0.1f);
        Assert.InRange(Go("PlatformH").transform.position.x, 116.5f, 120f);
        Assert.Equal(Vector3.right, Get<HMovement>("PlatformH").setPlayerDir);
        Do("touch Player PlatformV", "wait 0.5");
        Assert.Equal(-0.75f, player.position.y, 0.1f);
    }

    [Fact]
    public void WeaponsParticlesAndTheBossSwordHurtThePlayer()
    {
        Start("Level1");
        // Enemy01Weapon costs 10 and plays the hurt state and clip. FireTrap costs 5 within 0.1 s,
        // and Sword costs 5 after 1.4 s of contact.
        Do("wait 1.4", "touch Player Enemy01Weapon");
        Assert.Equal(90, Health.CurHealth);
        Assert.Equal(90f, Get<Slider>("HealthBar").value);
        Assert.Equal("murderer_hurt", Anim.state);
        Assert.Equal("hurt", Get<AudioSource>("Player").lastOneShot.name);
        Do("leave Player Enemy01Weapon", "touch Player FireTrap", "wait 0.1");
        Assert.Equal(85, Health.CurHealth);
        Do("leave Player FireTrap", "touch Player Sword", "wait 1.4");
        Assert.Equal(80, Health.CurHealth);
    }

    [Fact]
    public void HurtCooldownsHoldAndPowerOrHangingBlockDamage()
    {
        Start("Level1");
        // A hit just after the level starts is ignored, and so is a second weapon hit 1.3 s after
        // one that landed. FireTrap hits on contact and again at 0.9 s, but not at 0.8 s.
        Do("touch Player Enemy01Weapon");
        Assert.Equal(100, Health.CurHealth);
        Do("wait 1.4", "touch Player Enemy01Weapon", "wait 1.3", "touch Player Enemy01Weapon");
        Assert.Equal(90, Health.CurHealth);
        Do("touch Player FireTrap", "wait 0.8");
        Assert.Equal(85, Health.CurHealth);
        Do("wait 0.1");
        Assert.Equal(80, Health.CurHealth);
        Do("leave Player FireTrap", "wait 1.5");
        // The power flag and the grab flag each block a weapon hit that the cooldown would allow,
        // so health stays at 80.
        Health.powerHealth = true;
        Do("touch Player Enemy01Weapon");
        Health.powerHealth = false;
        Move.isGrabNow = true;
        Do("wait 1.5", "touch Player Enemy01Weapon");
        Assert.Equal(80, Health.CurHealth);
    }

    [Fact]
    public void DeathTakesALifeAndRespawnsAtTheCheckpoint()
    {
        Start("Level1");
        Do("touch Player CheckPoint", "leave Player CheckPoint");
        // The kill box zeroes health, sets isDead and stops movement and camera follow. Music
        // changed in the meantime is back to defaultBack at respawn, 1.25 s later.
        Do("put Player 40 1", "touch Player KillBox");
        Assert.Equal(0, Health.CurHealth);
        Assert.True(Anim.GetBool("isDead"));
        Assert.False(Move.enabled);
        Assert.False(Get<smoothFollow>("Main Camera").enabled);
        Get<AudioManager>("AudioManager").ChangeMusic(new AudioClip());
        Do("wait 1.25");
        Assert.Equal("defaultBack", Get<AudioSource>("AudioManager").clip.name);
        // Respawn takes lives from 3 to 2 and puts the player at the checkpoint, (0, 1, 0), with
        // full health and camera follow back on.
        Assert.Equal(2, Get<LiveManager>("LiveManager").LifeCount);
        Near(new Vector3(0f, 1f, 0f), Go("Player").transform.position);
        Assert.Equal(100, Health.CurHealth);
        Assert.Equal(100f, Get<Slider>("HealthBar").value);
        Assert.True(Get<smoothFollow>("Main Camera").enabled);
        Assert.True(Field<bool>(Move, "startZM"));
        // startZM is read through Field; after SetInit it is still true at 1.6 s and false by 1.8
        // s.
        Do("send Player SetInit", "wait 1.6");
        Assert.True(Field<bool>(Move, "startZM"));
        Do("wait 0.2");
        Assert.False(Field<bool>(Move, "startZM"));
    }

    [Fact]
    public void WithNoLivesLeftTheGameIsOverAndEnemiesStop()
    {
        Start("Level1");
        Do("touch Player CheckPoint");
        // Three deaths use up all three lives and set Gameover, and Enemy01's agent is stopped
        // once the player stands at (25, 1).
        for (int i = 0; i < 3; i++) Do("touch Player KillBox", "wait 1.25");
        Assert.True(gameManager.instance.Gameover);
        Assert.Equal(0, Health.CurHealth);
        Do("put Player 25 1", "wait 0.1");
        Assert.True(Get<UnityEngine.AI.NavMeshAgent>("Enemy01").isStopped);
    }

    [Fact]
    public void OnlyThePlayerSetsTheCheckpoint()
    {
        Start("Level1");
        // An enemy touch leaves curCheckPoint null, and only the player's touch sets it to the
        // CheckPoint object.
        Do("touch Enemy01 CheckPoint");
        Assert.Null(Get<LevelManager>("LevelManager").curCheckPoint);
        Do("touch Player CheckPoint");
        Assert.Same(Go("CheckPoint"), Get<LevelManager>("LevelManager").curCheckPoint);
    }
}
