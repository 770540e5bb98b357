/*
 * Checks each Level1 pickup by touching it with the player and then sampling the effect, its sound
 * or visuals, and the moment the item object goes away.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class PickupTests
{
    static playerHealth Health => Get<playerHealth>("Player");

    [Fact]
    public void HealthPickupAddsTenAndIsGone()
    {
        Start("Level1");
        // From 80, the pickup adds 10, and both health and the health bar read 90.
        Health.CurHealth = 80;
        Do("touch Player HealthItem", "wait 0.02");
        Assert.Equal(90, Health.CurHealth);
        Assert.Equal(90f, Get<Slider>("HealthBar").value);
        Assert.Equal("healthUP", Get<AudioSource>("Player").lastOneShot.name);
        Assert.Null(Go("HealthItem"));
    }

    [Fact]
    public void HealthPickupAboveEightyTopsUpToAHundredAndIgnoresOthers()
    {
        Start("Level1");
        // A touch from Enemy01 is ignored and leaves the item in place. From 85 the pickup gives
        // 100, not 95, so above 80 it fills health to full.
        Do("touch Enemy01 HealthItem", "wait 0.02");
        Assert.NotNull(Go("HealthItem"));
        Health.CurHealth = 85;
        Do("touch Player HealthItem");
        Assert.Equal(100, Health.CurHealth);
    }

    [Fact]
    public void JumpPickupRaisesTheNormalJumpForSevenAndAHalfSeconds()
    {
        Start("Level1");
        var move = Get<characterMove>("Player");
        Assert.Equal(600f, move.JumpSpeed);
        // The boost raises JumpSpeed from 600 to 900 and hides the item at once. It reverts
        // between 7.4 and 7.55 s, and the item is destroyed at the same time.
        Do("touch Player JumpItem");
        Assert.Equal(900f, move.JumpSpeed);
        Assert.False(Get<SpriteRenderer>("JumpItem").enabled);
        Assert.False(Get<SphereCollider>("JumpItem").enabled);
        Do("wait 7.4");
        Assert.Equal(900f, move.JumpSpeed);
        Do("wait 0.15");
        Assert.Equal(600f, move.JumpSpeed);
        Assert.Null(Go("JumpItem"));
    }

    [Fact]
    public void LifePickupGivesALife()
    {
        Start("Level1");
        // One life takes LifeCount from 3 to 4. The item stays hidden but present for about 1.6 s
        // while its sound plays, and it is gone by 1.75 s.
        Do("touch Player LifeItem");
        Assert.Equal(4, Get<LiveManager>("LiveManager").LifeCount);
        Assert.True(Get<AudioSource>("LifeItem").isPlaying);
        Assert.False(Get<SpriteRenderer>("LifeItem").enabled);
        Do("wait 1.6");
        Assert.NotNull(Go("LifeItem"));
        Do("wait 0.15");
        Assert.Null(Go("LifeItem"));
    }

    [Fact]
    public void PowerPickupProtectsForTenAndAHalfSeconds()
    {
        Start("Level1");
        Health.CurHealth = 50;
        var fill = Get<Image>("Fill");
        // During protection a 10-point hit leaves health at 50, the bar shows 100 and the fill's
        // red channel drops from 241 to 131. After 10.6 s the bar, the colour and the particles
        // are restored and the item is gone.
        Do("touch Player PowerItem");
        Assert.Equal(1, Count("Effect(Clone)"));
        Do("wait 1.5", "touch Player Enemy01Weapon");
        Assert.Equal(50, Health.CurHealth);
        Assert.True(Health.powerHealth);
        Assert.Equal(100f, Get<Slider>("HealthBar").value);
        Assert.Equal(131f / 255f, fill.color.r, 3);
        Assert.True(Get<ParticleSystem>("Player").emission.enabled);
        Assert.False(Get<ParticleSystem>("PowerItem").emission.enabled);
        Assert.False(Get<MeshRenderer>("PowerModel").enabled);
        Do("wait 9.1");
        Assert.False(Health.powerHealth);
        Assert.Equal(50f, Get<Slider>("HealthBar").value);
        Assert.Equal(241f / 255f, fill.color.r, 3);
        Assert.False(Get<ParticleSystem>("Player").emission.enabled);
        Assert.Null(Go("PowerItem"));
    }
}
