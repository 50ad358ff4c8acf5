using UnityEngine;
using Xunit;

/// <summary>The loading scene and the menu, played from the start.</summary>
public class MenuTests
{
    [Fact]
    public void LoadingReconnectsGivesCoinsOnceAndFollowsTheTween()
    {
        // 0.75 seconds into loading, the bar should be about half full; the range allows for the
        // 1/60 second frame step.
        using (Play p = new Play("GPLogged=1;CurrentCoins=20", wait: 0.75f))
        {
            Assert.InRange(Play.Get<UISlider>("ProgressBar").sliderValue, 0.45f, 0.55f);
            Assert.Contains("PlayGames: reconnected", p.Said);
            p.Do("wait 1");
            Assert.True(Play.Shown("MenuPanel"));
            // 320 is the seeded 20 plus 300, and after the relaunch it still reads 320, so the 300
            // is given only once.
            Assert.Equal("320", Play.Text("LabelCurrentCoins"));
            p.Relaunch();
            Assert.Equal("320", Play.Text("LabelCurrentCoins"));
        }
    }

    [Fact]
    public void MenuSlidesScalesRefusesTapsAwayAndBackQuits()
    {
        using (Play p = new Play())
        {
            // 0.2 seconds after the tap the menu is still sliding, and the start label is reported
            // as no button.
            p.Do("tap LabelHighscores", "wait 0.2", "tap LabelStart");
            Assert.Contains("no button LabelStart", p.Said);
            p.Do("wait 0.5");
            Assert.Equal(-500f, Play.Get<MenuPanel>("MenuPanel").transform.localPosition.x);
            // Back closes the high scores and slides the menu from -500 back to 0.
            p.Do("back", "wait 0.6");
            Assert.False(Play.Shown("HighScoresPanel"));
            Assert.Equal(0f, Play.Get<MenuPanel>("MenuPanel").transform.localPosition.x);
            p.Do("tap ButtonOptions", "wait 0.5");
            Assert.Equal(0.8f, Play.Get<MenuPanel>("MenuPanel").transform.localScale.x);
            p.Do("back", "wait 0.5");
            Assert.False(Play.Shown("OptionPanel"));
            // Back from options only closes the panel; back on the bare menu quits, after Play
            // Games is stopped.
            Assert.DoesNotContain("Application.Quit", p.Said);
            p.Do("back");
            Assert.Contains("PlayGames: stopped\nApplication.Quit", p.Said);
        }
    }

    [Fact]
    public void UpgradesLabelPulsesOnlyWithCoinsAndNoPurchase()
    {
        // With no purchase the upgrades label pulses; once FirstPurchase is set it stands still
        // and white.
        using (Play p = new Play())
            Assert.True(Play.Get<TweenColor>("LabelPowerUp").enabled);
        using (Play p = new Play("FirstPurchase=1"))
        {
            Assert.False(Play.Get<TweenColor>("LabelPowerUp").enabled);
            Assert.Equal(Color.white, Play.Get<UILabel>("LabelPowerUp").color);
        }
    }

    [Fact]
    public void SliderSetsStoresAndRestoresTheSensitivity()
    {
        using (Play p = new Play())
        {
            // Slider value 0.75 is stored as sensitivity 1.25 and labelled high; 0 reads back as
            // very low.
            p.Do("tap ButtonOptions", "wait 0.5", "slide 0.75");
            Assert.Equal("high", Play.Text("LabelSliderValue"));
            Assert.Equal(1.25f, PlayerPrefs.GetFloat("PlayerSensitivity"));
            p.Do("slide 0", "back", "wait 0.5", "tap ButtonOptions", "wait 0.5");
            Assert.Equal(0f, Play.Get<UISlider>("Slider").sliderValue);
            Assert.Equal("very low", Play.Text("LabelSliderValue"));
            p.Do("back", "wait 0.5");
            p.Start();
            Assert.Equal(500f, Play.Get<Transform>("PlayerSprite").localPosition.x);
        }
    }

    [Fact]
    public void MusicAndSoundSwitches()
    {
        using (Play p = new Play())
        {
            // Off sets the music volume to 0 and dims both buttons to 0.4; on restores 0.8, not 1.
            p.Do("tap ButtonOptions", "wait 0.5", "tap ButtonMusic", "tap ButtonFX", "wait 0.1");
            Assert.Equal(0f, Play.Get<AudioSource>("Music").volume);
            Assert.Equal(0.4f, Play.Get<UISlicedSprite>("ButtonMusic").alpha);
            Assert.Equal(0.4f, Play.Get<UISlicedSprite>("ButtonFX").alpha);
            Assert.Equal("OFF", Play.Text("LabelMusicONOFF"));
            Assert.Equal("OFF", Play.Text("LabelFXONOFF"));
            p.Do("tap ButtonMusic", "wait 0.1");
            Assert.Equal(0.8f, Play.Get<AudioSource>("Music").volume);
            Assert.Equal("ON", Play.Text("LabelMusicONOFF"));
        }
    }

    [Fact]
    public void HighScoresPanelShowsTheTableAndWorldFrameWhenSignedIn()
    {
        // Only row 1 is seeded, so row 2 shows ---; signed out, the world frame stays hidden.
        using (Play p = new Play("HSplayer1=Ann;HSscore1=120"))
        {
            p.Do("tap LabelHighscores", "wait 0.6");
            Transform table = GameObject.Find("HighScoresPanel").transform;
            Assert.Equal("Ann", table.FindChild("Player1").FindChild("PlayerName").GetComponent<UILabel>().text);
            Assert.Equal("120", table.FindChild("Player1").FindChild("PlayerScore").GetComponent<UILabel>().text);
            Assert.Equal("---", table.FindChild("Player2").FindChild("PlayerName").GetComponent<UILabel>().text);
            Assert.False(Play.Shown("PopUpFrameWorld"));
            p.Do("tap ButtonCloseHighScores", "wait 0.6");
            Assert.False(Play.Shown("HighScoresPanel"));
            Assert.Equal(0f, Play.Get<MenuPanel>("MenuPanel").transform.localPosition.x);
        }
    }

    [Fact]
    public void SignInAndOutButtonsAchievementsAndLeaderboards()
    {
        using (Play p = new Play())
        {
            Assert.False(Play.Shown("ButtonSignOut"));
            Assert.Equal(0.5f, Play.Get<UILabel>("LabelAchievements").alpha);
            p.Do("tap ButtonSignIn", "wait 0.2", "tap LabelAchievements", "tap LabelHighscores", "wait 0.6", "tap PopUpFrameWorld");
            Assert.False(Play.Shown("ButtonSignIn"));
            Assert.Equal(1, PlayerPrefs.GetInt("GPLogged"));
            Assert.Contains("PlayGames: show achievements", p.Said);
            Assert.Contains("PlayGames: show leaderboards", p.Said);
            p.Do("tap ButtonSignOut", "wait 0.2");
            Assert.True(Play.Shown("ButtonSignIn"));
            Assert.Equal(0, PlayerPrefs.GetInt("GPLogged"));
        }
    }

    [Fact]
    public void RatePageOfEachEdition()
    {
        using (Play p = new Play())
        {
            p.Do("tap ButtonRate");
            // The lookbehind requires that the full edition's store link not end in LITE; the free
            // edition's must.
            Assert.Matches(@"OpenURL https://play\.google\.com/store/\S*(?<!LITE)\n", p.Said);
        }
        using (Play p = new Play(free: true))
        {
            p.Do("tap ButtonRate");
            Assert.Matches(@"OpenURL https://play\.google\.com/store/\S*LITE\n", p.Said);
        }
    }

    [Fact]
    public void UpgradesAreBoughtWithCoinsUpToTheTopAndExplained()
    {
        using (Play p = new Play("CurrentCoins=250;GotBonusCoins=1"))
        {
            // Three barrier levels cost 150 of the 250 coins; the fourth tap changes nothing at
            // the top level of 3.
            p.Do("tap LabelPowerUp", "wait 0.6");
            p.Do("tap ButtonBuyBarrier", "tap ButtonBuyBarrier", "tap ButtonBuyBarrier", "tap ButtonBuyBarrier");
            Assert.Equal(3, PlayerPrefs.GetInt("BarrierLevel"));
            Assert.Equal("100", Play.Text("LabelCurrentCoins"));
            Assert.Equal(1, PlayerPrefs.GetInt("FirstPurchase"));
            // The last 100 coins buy one shield and one life level; the second shield tap and the
            // freeze tap change no count.
            p.Do("tap ButtonBuyShield", "tap ButtonBuyShield", "tap ButtonBuyLife", "tap ButtonBuyFreeze");
            Assert.Equal(1, PlayerPrefs.GetInt("ExtraShield"));
            Assert.Equal(1, PlayerPrefs.GetInt("LifeLevel"));
            Assert.Equal(0, PlayerPrefs.GetInt("FreezeLevel"));
            Assert.Equal(0, PlayerPrefs.GetInt("CurrentCoins"));
            p.Do("tap InfoFreeze");
            Assert.StartsWith("Freeze all Evil Reds", Play.Text("LabelInfos"));
            p.Do("tap PopUpFrame", "back", "wait 0.6");
            Assert.False(Play.Shown("PopUpFrame"));
            Assert.False(Play.Shown("UpgradesPanel"));
        }
    }

    [Fact]
    public void CreditsCloseOnATapOrBack()
    {
        using (Play p = new Play())
        {
            p.Do("tap LabelCredits", "wait 0.6");
            Assert.Equal(700f, Play.Get<MenuPanel>("MenuPanel").transform.localPosition.y);
            p.Do("tap CreditsPanel", "wait 0.6");
            Assert.False(Play.Shown("CreditsPanel"));
            Assert.Equal(0f, Play.Get<MenuPanel>("MenuPanel").transform.localPosition.y);
            // Back on the credits closes them rather than quitting.
            p.Do("tap LabelCredits", "wait 0.6", "back", "wait 0.6");
            Assert.False(Play.Shown("CreditsPanel"));
            Assert.DoesNotContain("Application.Quit", p.Said);
        }
    }

    [Fact]
    public void MascotsWalkJumpAndLeave()
    {
        using (Play p = new Play())
        {
            string frame = Play.Get<UISlicedSprite>("Porogi").spriteName;
            // The walk frame changes within 0.35 seconds; a tap jumps to porogiAnim2, and two
            // seconds on it shows frame 3 or 4.
            p.Do("wait 0.35");
            Assert.NotEqual(frame, Play.Get<UISlicedSprite>("Porogi").spriteName);
            p.Do("tap PorogiCharacter", "wait 0.1");
            Assert.Equal("porogiAnim2", Play.Get<UISlicedSprite>("Porogi").spriteName);
            p.Do("wait 2");
            Assert.Contains(Play.Get<UISlicedSprite>("Porogi").spriteName, new[] { "porogiAnim3", "porogiAnim4" });
            p.Do("tap LabelHighscores", "wait 0.6");
            Assert.Equal("porogiAnim1", Play.Get<UISlicedSprite>("PorogiHighscores").spriteName);
            p.Do("tap PorogiHighscores", "wait 1.1");
            Assert.Equal("porogiAnim2", Play.Get<UISlicedSprite>("PorogiHighscores").spriteName);
            Assert.Equal(-300f, Play.Get<Transform>("PorogiHighscores").localPosition.x);
        }
    }

    [Fact]
    public void FreeEditionKeepsItsLabelStartsAdsAndGetsNoCoins()
    {
        // The free edition shows its label, starts AdBuddiz and starts at 0 coins.
        using (Play p = new Play(free: true))
        {
            Assert.True(Play.Shown("LabelFREEversion"));
            Assert.Contains("AdBuddiz: init", p.Said);
            Assert.Equal("0", Play.Text("LabelCurrentCoins"));
        }
        using (Play p = new Play())
            Assert.False(Play.Shown("LabelFREEversion"));
    }
}
