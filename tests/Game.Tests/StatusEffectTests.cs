// How StatusFX shows the status effects on an enemy: by the sprite set for the effect's type.
using UnityEngine;
using Xunit;

public class StatusEffectTests
{
    /// <summary>
    /// Creates a named child under the StatusFX object so each effect field has its own object
    /// whose active flag the test can read.
    /// </summary>
    static GameObject Sprite(StatusFX fx, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(fx.transform);
        return go;
    }

    [Fact]
    public void A_status_effect_on_an_enemy_shows_its_own_sprite_and_ends_when_hidden()
    {
        StatusFX fx = null;
        Host.Boot(() =>
        {
            fx = Host.Add<StatusFX>("Enemy");
            fx.slowEffectSprite = Sprite(fx, "Slow");
            fx.poisonEffectSprite = Sprite(fx, "Poison");
            fx.burningEffectSprite = Sprite(fx, "Burn");
            fx.stunEffectSprite = Sprite(fx, "Stun");
            fx.vulnerableEffectSprite = Sprite(fx, "Vulnerable");
        });
        EngineHost.Step();
        // After one frame the burn sprite is inactive, so effects start hidden until shown.
        Assert.False(fx.burningEffectSprite.activeSelf);

        fx.ShowEffect(StatusEffectType.Burn);
        // Curse has no sprite field set here; the next assertion expects it to switch on none of
        // the other sprites.
        fx.ShowEffect(StatusEffectType.Curse);
        Assert.True(fx.burningEffectSprite.activeSelf);
        Assert.False(fx.slowEffectSprite.activeSelf || fx.poisonEffectSprite.activeSelf || fx.stunEffectSprite.activeSelf || fx.vulnerableEffectSprite.activeSelf);

        // Hiding turns off exactly the sprite that showing Burn turned on.
        fx.HideEffect(StatusEffectType.Burn);
        Assert.False(fx.burningEffectSprite.activeSelf);
    }
}
