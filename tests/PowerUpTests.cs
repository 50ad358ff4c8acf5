/*
 * Tests each power-up by dropping its prefab onto the parked ship and stepping time with wait
 * commands. The checks cover animation scale, the power-up bar colour and fill, and how mobs
 * dropped afterwards move. Bought levels come from preferences passed to Play, since they decide
 * which power-ups fall.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The power-ups: how they fall and what each one does.</summary>
public class PowerUpTests
{
    /// <summary>
    /// Tries every enum name with the "PowerUP_" prefix and returns the first object found, or null
    /// when none is in the scene.
    /// </summary>
    static GameObject FallingPowerUp()
    {
        foreach (PowerUP.MyEnum type in Enum.GetValues(typeof(PowerUP.MyEnum)))
            if (GameObject.Find("PowerUP_" + type)) return GameObject.Find("PowerUP_" + type);
        return null;
    }

    /// <summary>
    /// With no levels bought, nothing falls within 2.5 + 8 s of tapping Start. With every level at
    /// 3, a level-3 shape falls. Once it passes the ship's line (below -270, ship at -280) its
    /// collider is off, and 3 s later it is destroyed, which the bool check on the destroyed object
    /// catches.
    /// </summary>
    [Fact]
    public void APowerUpOfTheBoughtLevelFallsEveryTenSeconds()
    {
        using (Play p = new Play())
        {
            p.Start();
            p.Do("wait 8");
            Assert.Null(FallingPowerUp());
        }
        using (Play p = new Play("BarrierLevel=3;FreezeLevel=3;FrenzyLevel=3;BlackHoleLevel=3;LifeLevel=3"))
        {
            p.Start();
            p.Do("wait 8");
            GameObject powerUp = FallingPowerUp();
            Assert.Matches("Pentagon|ExtraLife3", powerUp.name);
            p.Do("wait 2.5");
            Assert.True(powerUp.transform.localPosition.y < -270);
            Assert.False(powerUp.GetComponent<BoxCollider>().enabled);
            p.Do("wait 3");
            Assert.False(powerUp);
        }
    }

    /// <summary>
    /// The red dropped at y -140 sits inside the barrier and is held at zero velocity. The bar is
    /// half full at 2.5 s, so the barrier lasts about 5 s, after which the red falls again.
    /// </summary>
    [Fact]
    public void PurpleBarrierStopsRedsForItsSeconds()
    {
        using (Play p = new Play())
        {
            p.Start();
            p.Drop("PowerUP_PurpleSquare");
            Assert.Equal(0.8f, Play.Get<Transform>("BarrierAnimation").localScale.x);
            Assert.Equal(Color.magenta, Play.Get<UIFilledSprite>("ForegroundPowerUP").color);
            GameObject red = p.Drop("RedMobRect", 0, -140);
            Assert.Equal(0f, red.rigidbody.velocity.y);
            p.Do("wait 2.5");
            Assert.InRange(Play.Get<UISlider>("PowerUpBar").sliderValue, 0.45f, 0.55f);
            p.Do("wait 2.5");
            Assert.False(Play.Shown("BarrierAnimation"));
            Assert.True(red.rigidbody.velocity.y < 0);
        }
    }

    /// <summary>
    /// The red at y 100 stays frozen. The second red, dropped onto the ship, scores 3 instead of
    /// costing a life. The freeze ends within 2 s and starts a cooldown, which clears about 3 s
    /// later.
    /// </summary>
    [Fact]
    public void BlueFreezeHoldsRedsCrashesThemForPointsThenCoolsDown()
    {
        using (Play p = new Play("FreezeLevel=1"))
        {
            p.Start();
            p.Drop("PowerUP_BlueTriangle");
            Assert.True(Play.Shown("FreezeAnimation"));
            Assert.Equal(Color.cyan, Play.Get<UIFilledSprite>("ForegroundPowerUP").color);
            GameObject held = p.Drop("RedMobRect", 0, 100);
            float y = held.transform.localPosition.y;
            p.Drop("RedMobRect");
            Assert.Equal("0003", Play.Text("LabelScore"));
            Assert.Equal(3, GameplayManager.lives);
            Assert.Equal(y, held.transform.localPosition.y);
            p.Do("wait 2");
            Assert.False(Play.Shown("FreezeAnimation"));
            Assert.True(PowerUpManager.freezeIsInCooldown);
            Assert.True(held.transform.localPosition.y < y);
            p.Do("wait 3.1");
            Assert.False(PowerUpManager.freezeIsInCooldown);
        }
    }

    /// <summary>
    /// The green is dropped 150 left of the ship. Within 0.3 s it has a positive x velocity, so it
    /// is pulled toward x 1000. Frenzy is off again by about 4.6 s.
    /// </summary>
    [Fact]
    public void YellowFrenzyPullsGreensToTheShip()
    {
        using (Play p = new Play())
        {
            p.Start();
            p.Drop("PowerUP_YellowSquare");
            Assert.True(PowerUpManager.frenzyIsActive);
            Assert.Equal(1f, Gravity.range);
            Assert.Equal(Color.yellow, Play.Get<UIFilledSprite>("ForegroundPowerUP").color);
            GameObject green = p.Drop("GreenMobRect", 850, 0);
            p.Do("wait 0.3");
            Assert.True(green.rigidbody.velocity.x > 0);
            p.Do("wait 4.3");
            Assert.False(PowerUpManager.frenzyIsActive);
            Assert.False(Play.Shown("FrenzyAnimation"));
        }
    }

    /// <summary>
    /// The red is deactivated on arrival, and a collider tagged Green takes its place within 0.1
    /// units.
    /// </summary>
    [Fact]
    public void GrayBlackHoleTurnsRedsIntoGreens()
    {
        using (Play p = new Play())
        {
            p.Start();
            p.Drop("PowerUP_GraySquare");
            Assert.Equal(0.8f, Play.Get<Transform>("BlackHoleAnimation").localScale.x);
            Assert.Equal(Color.gray, Play.Get<UIFilledSprite>("ForegroundPowerUP").color);
            GameObject red = p.Drop("RedMobRect", 0, 100);
            Assert.False(red.active);
            Assert.Contains(Physics.OverlapSphere(red.transform.position, 0.1f), c => c.tag == "Green");
            p.Do("wait 6");
            Assert.False(Play.Shown("BlackHoleAnimation"));
        }
    }

    /// <summary>
    /// At full lives, ExtraLife2 gives 20 points instead, shown as "+20", counted toward the
    /// achievement and gone after 1.1 s. Two reds bring lives to 1, and ExtraLife3 then leaves them
    /// at 3.
    /// </summary>
    [Fact]
    public void ExtraLifeGivesLivesUpToThreeOrPointsAtFullLives()
    {
        using (Play p = new Play())
        {
            p.Start();
            p.Drop("PowerUP_ExtraLife2");
            Assert.Equal("0020", Play.Text("LabelScore"));
            Assert.Equal("+20", Play.Text("LabelLife"));
            Assert.Contains("increment ACHIEVEMENT_ID_EXTRA_LIFE_POINTS by 20", p.Said);
            p.Do("wait 1.1");
            Assert.False(Play.Shown("PowerUP_ExtraLife2"));
            p.Drop("RedMobRect");
            p.Drop("RedMobRect");
            p.Drop("PowerUP_ExtraLife3");
            Assert.Equal(3, GameplayManager.lives);
        }
    }
}
