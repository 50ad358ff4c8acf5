/*
 * Drives whole games through the Play harness, each test booting a fresh run with its own
 * preferences and checking labels, sprites, audio and the static GameplayManager fields after
 * typed commands. Play.Start moves the ship to x 1000, and Drop then places a mob just above it,
 * so each drop counts as an immediate catch or hit. Tests read and write the static fields (lives,
 * score, greenComboCount) directly, both to check results and to skip ahead.
 */
using UnityEngine;
using Xunit;

/// <summary>A game in play, from the start to game over and restart.</summary>
public class PlayTests
{
    /// <summary>
    /// Looked up on every use, because each Play boots a new scene; greenComboLabel is an instance
    /// field, unlike the static counters.
    /// </summary>
    static GameplayManager Manager { get { return Play.Get<GameplayManager>("GameplayManager"); } }

    /// <summary>Catches a green, then loses the last life to a red.</summary>
    static void EndGame(Play p)
    {
        // Scores 1 point first, so the final score is known: 1 on its own, or 150 when a test has
        // set the score to 149 beforehand.
        p.Drop("GreenMobRect");
        // Setting zero lives makes the next red the fatal one, since a red only ends the game when
        // it lands at zero lives.
        GameplayManager.lives = 0;
        p.Drop("RedMobRect");
        Assert.True(Play.Shown("GameOverPanel"));
    }

    /// <summary>
    /// Checks the timing after tapping Start: after 1 s the menu music is about half volume, play
    /// has still not begun, and by 2.1 s the game is running. Play.Start waits 2.5 s to clear this
    /// intro.
    /// </summary>
    [Fact]
    public void StartSendsTheMascotFadesTheMenuMusicThenPlays()
    {
        using (Play p = new Play())
        {
            p.Do("tap LabelStart");
            Assert.True(Play.Get<AudioSource>("GameplayManager").isPlaying);
            Assert.False(Play.Shown("MenuPanel"));
            Assert.Equal("STAGE 1", Play.Text("LabelStage"));
            p.Do("wait 1");
            Assert.InRange(Play.Get<AudioSource>("Music").volume, 0.45f, 0.55f);
            Assert.False(GameplayManager.isPlaying);
            p.Do("wait 1.1");
            Assert.True(GameplayManager.isPlaying);
            Assert.True(Play.Shown("PauseButton"));
            Assert.True(Play.Shown("FireSprite"));
            Assert.Equal("gameplay", Play.Get<AudioSource>("Music").clip.name);
            Assert.Equal(0.8f, Play.Get<AudioSource>("Music").volume);
            Assert.Equal(2f, Play.Get<ParticleSystem>("ParticleSystem").startSpeed);
            Assert.False(Play.Shown("PorogiCharacter"));
            Assert.False(Play.Shown("G+Panel"));
        }
    }

    /// <summary>
    /// The red's x must fall within -220..219, which keeps natural spawns away from the ship parked
    /// at x 1000, so nothing is caught while the test waits 3 s.
    /// </summary>
    [Fact]
    public void GreensAndRedsSpawnAndFall()
    {
        using (Play p = new Play())
        {
            p.Start();
            p.Do("wait 3");
            Assert.True(Play.Shown("GreenMobRect"));
            GameObject red = GameObject.Find("RedMobRect");
            Assert.Equal(-1f, red.rigidbody.velocity.y);
            Assert.InRange(red.transform.localPosition.x, -220f, 219f);
            float y = red.transform.localPosition.y;
            p.Do("wait 0.1");
            Assert.True(red.transform.localPosition.y < y);
        }
    }

    /// <summary>
    /// The first green shows "0001" on the four-digit label. Setting the combo to 49 makes the
    /// third drop the 50th catch, which shows the bonus, takes the score to "0008" and unlocks the
    /// achievement.
    /// </summary>
    [Fact]
    public void GreenScoresCombosAndBonus()
    {
        using (Play p = new Play())
        {
            p.Start();
            p.Drop("GreenMobRect");
            Assert.Equal("0001", Play.Text("LabelScore"));
            Assert.Equal("1", Manager.greenComboLabel.text);
            p.Drop("GreenMobRect");
            Assert.True(Play.Shown("GreenComboStreak"));
            GameplayManager.greenComboCount = 49;
            p.Drop("GreenMobRect");
            Assert.True(Play.Shown("GreenComboBonus"));
            Assert.Equal("0008", Play.Text("LabelScore"));
            Assert.Contains("unlock ACHIEVEMENT_ID_COMBO_50", p.Said);
        }
    }

    /// <summary>
    /// A red resets the combo and takes lives from 3 to 2, re-tinting the ship. After two more reds
    /// lives reach 0 and only the red screen shows; the fourth red ends the game.
    /// </summary>
    [Fact]
    public void RedsTakeLivesUntilGameOver()
    {
        using (Play p = new Play())
        {
            p.Start();
            p.Drop("GreenMobRect");
            p.Drop("RedMobRect");
            Assert.Contains("Vibrate", p.Said);
            Assert.Equal(0, GameplayManager.greenComboCount);
            Assert.Equal(2, GameplayManager.lives);
            Assert.Equal("SpaceShip_2Life", Play.Get<UISlicedSprite>("SpaceShip_Sprite").spriteName);
            Assert.Equal(Color.red, Play.Get<TweenColor>("SpaceShip_Sprite").from);
            p.Drop("RedMobRect");
            p.Drop("RedMobRect");
            Assert.True(Play.Shown("RedScreen"));
            Assert.False(Play.Shown("GameOverPanel"));
            p.Drop("RedMobRect");
            Assert.True(Play.Shown("GameOverPanel"));
        }
    }

    /// <summary>
    /// With the score at 99, one green brings it to 100. That returns the life the red took (2 back
    /// to 3) and turns the Life3 icon from "no_life" back to "life".
    /// </summary>
    [Fact]
    public void LifeBackEach100PointsAndIconsFollow()
    {
        using (Play p = new Play())
        {
            p.Start();
            p.Drop("RedMobRect");
            Assert.Equal("no_life", Play.Get<UISlicedSprite>("Life3").spriteName);
            GameplayManager.score = 99;
            p.Drop("GreenMobRect");
            Assert.Equal(3, GameplayManager.lives);
            Assert.True(Play.Shown("ExtraLife"));
            Assert.Equal("life", Play.Get<UISlicedSprite>("Life3").spriteName);
            Assert.Equal(Color.green, Play.Get<TweenColor>("SpaceShip_Sprite").from);
        }
    }

    /// <summary>
    /// Ten seconds of play advance to stage 2. The enemy impulse is compared to 4 decimal places
    /// because 1.1 is not exact in float.
    /// </summary>
    [Fact]
    public void EveryTenSecondsTheNextStage()
    {
        using (Play p = new Play())
        {
            p.Start();
            p.Do("wait 10");
            Assert.Equal("STAGE 2", Play.Text("LabelStage"));
            Assert.Equal(1.1f, GameplayManager.EnemyImpulse, 4);
        }
    }

    /// <summary>
    /// Pausing zeroes the time scale without asking for confirmation, so mobs keep their y and a
    /// drag leaves the ship at 1000. Resume counts "3", "2", "GO!" while time stays frozen. A
    /// second after GO, time runs again and a -100 drag moves the ship to 900. Quitting through the
    /// confirm button restores the time scale to 1.
    /// </summary>
    [Fact]
    public void PauseFreezesCountsDownResumesAndQuits()
    {
        using (Play p = new Play())
        {
            p.Start();
            p.Do("tap PauseButton");
            Assert.False(Play.Shown("ConfirmPanel"));
            Assert.Equal(0f, Time.timeScale);
            // Relies on Start's 2.5 s wait having spawned at least one mob.
            GameObject mob = GameObject.Find("GreenMobRect") ?? GameObject.Find("RedMobRect");
            float y = mob.transform.localPosition.y;
            p.Do("wait 1", "drag -100");
            Assert.Equal(y, mob.transform.localPosition.y);
            Assert.Equal(1000f, Play.Get<Transform>("PlayerSprite").localPosition.x);
            p.Do("tap ButtonResume", "wait 0.1");
            Assert.Equal("3", Play.Text("LabelAction"));
            p.Do("wait 1");
            Assert.Equal("2", Play.Text("LabelAction"));
            p.Do("wait 2");
            Assert.Equal("GO!", Play.Text("LabelAction"));
            Assert.Equal(0f, Time.timeScale);
            p.Do("wait 1", "drag -100");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(900f, Play.Get<Transform>("PlayerSprite").localPosition.x);
            p.Do("tap PauseButton", "tap ButtonQuit", "tap ButtonConfirmQuit", "wait 0.1");
            Assert.Equal(1f, Time.timeScale);
            Assert.True(Play.Shown("MenuPanel"));
        }
    }

    /// <summary>
    /// Game over first plays the jingle at the slower particle speed, then after 3.1 s switches to
    /// the looping background clip.
    /// </summary>
    [Fact]
    public void GameOverPlaysJingleThenLoopAndShowsTheScore()
    {
        using (Play p = new Play())
        {
            p.Start();
            EndGame(p);
            Assert.Equal("1", Play.Text("LabelFinalScore"));
            Assert.Equal("gameOverJingle", Play.Get<AudioSource>("Music").clip.name);
            Assert.False(Play.Shown("SpaceShip_Sprite"));
            Assert.True(Play.Shown("ExplosionSprite"));
            Assert.Equal(0.4f, Play.Get<ParticleSystem>("ParticleSystem").startSpeed);
            Assert.Contains("increment ACHIEVEMENT_ID_GAMES_PLAYED_3 by 1", p.Said);
            p.Do("wait 3.1");
            Assert.Equal("gameOverBG", Play.Get<AudioSource>("Music").clip.name);
            Assert.True(Play.Get<AudioSource>("Music").loop);
        }
    }

    /// <summary>
    /// Passing free: true sets the free edition. Restarting needs two taps, one per coin. Pressing
    /// back after typing a name saves the score of 1 under that name and shows an ad.
    /// </summary>
    [Fact]
    public void RestartTakesTwoCoinsSavesAndShowsAnAdInTheFreeEdition()
    {
        using (Play p = new Play(free: true))
        {
            p.Start();
            EndGame(p);
            p.Do("tap LabelRestart");
            Assert.Equal("Insert Coin 1/2", Play.Text("LabelRestartCoins"));
            p.Do("tap LabelRestart");
            Assert.Equal("Insert Coin 2/2", Play.Text("LabelRestartCoins"));
            Assert.Equal("START GAME!", Play.Text("LabelRestart"));
            p.Do("type LabelPlayerName Bob Lee", "back", "wait 0.1");
            Assert.Equal("Bob Lee", PlayerPrefs.GetString("HSplayer1"));
            Assert.Equal(1, PlayerPrefs.GetInt("HSscore1"));
            Assert.Contains("AdBuddiz: ad shown", p.Said);
            Assert.True(Play.Shown("MenuPanel"));
        }
    }

    /// <summary>
    /// The semicolon and equals pairs become the tab-separated preferences file that Play writes.
    /// In the first run, 149 plus the green makes 150, which lands between 200 and 100, so C moves
    /// to fourth and slot 5 stays empty. The third restart tap is the "START GAME!" press. In the
    /// second run all ten slots are filled down to 2, so a score of 1 changes nothing and no name
    /// is written.
    /// </summary>
    [Fact]
    public void ARankingScoreShiftsTheTableAndAMissChangesNothing()
    {
        using (Play p = new Play("HSscore1=300;HSplayer1=A;HSscore2=200;HSplayer2=B;HSscore3=100;HSplayer3=C"))
        {
            p.Start();
            GameplayManager.score = 149;
            EndGame(p);
            p.Do("type LabelPlayerName X", "tap LabelRestart", "tap LabelRestart", "tap LabelRestart");
            Assert.Equal(200, PlayerPrefs.GetInt("HSscore2"));
            Assert.Equal("X", PlayerPrefs.GetString("HSplayer3"));
            Assert.Equal(150, PlayerPrefs.GetInt("HSscore3"));
            Assert.Equal("C", PlayerPrefs.GetString("HSplayer4"));
            Assert.Equal(100, PlayerPrefs.GetInt("HSscore4"));
            Assert.Equal(0, PlayerPrefs.GetInt("HSscore5"));
        }
        using (Play p = new Play("HSscore1=9;HSscore2=8;HSscore3=7;HSscore4=6;HSscore5=5;HSscore6=4;HSscore7=3;HSscore8=2;HSscore9=2;HSscore10=2"))
        {
            p.Start();
            EndGame(p);
            p.Do("tap LabelRestart", "tap LabelRestart", "tap LabelRestart");
            Assert.Equal(2, PlayerPrefs.GetInt("HSscore10"));
            Assert.Equal("", PlayerPrefs.GetString("HSplayer10"));
        }
    }

    /// <summary>
    /// The app link is printed first, then the web page after about a second. Leaving before that
    /// second passes cancels the fallback, so only one web URL appears. Leaving mid-game pauses,
    /// and after resuming, 4.1 s clears the countdown. Leaving at game over saves the score and
    /// returns to the menu.
    /// </summary>
    [Fact]
    public void LeavingPausesPlaySavesAtGameOverAndFacebookFallsBack()
    {
        using (Play p = new Play())
        {
            p.Do("tap ButtonFacebook", "wait 1.1");
            Assert.Matches(@"OpenURL fb://page/\d+\nOpenURL https://www\.facebook\.com/", p.Said);
            p.Do("tap ButtonFacebook", "leave", "wait 1.1");
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(p.Said, "www.facebook.com"));
            p.Start();
            p.Do("leave");
            Assert.True(Play.Shown("PausePanel"));
            p.Do("tap ButtonResume", "wait 4.1");
            EndGame(p);
            p.Do("leave", "wait 0.1");
            Assert.Equal(1, PlayerPrefs.GetInt("HSscore1"));
            Assert.True(Play.Shown("MenuPanel"));
        }
    }

    /// <summary>
    /// A shield bought through the ExtraShield preference absorbs one red. Lives stay 3, the combo
    /// of 1 survives, and the preference drops to 0, so the next red costs a life.
    /// </summary>
    [Fact]
    public void ShieldBlocksTheFirstRedAndKeepsTheCombo()
    {
        using (Play p = new Play("ExtraShield=1"))
        {
            p.Start();
            p.Drop("GreenMobRect");
            p.Drop("RedMobRect");
            Assert.Equal(3, GameplayManager.lives);
            Assert.Equal(1, GameplayManager.greenComboCount);
            Assert.False(Play.Shown("ShieldSprite"));
            Assert.Equal(0, PlayerPrefs.GetInt("ExtraShield"));
            p.Drop("RedMobRect");
            Assert.Equal(2, GameplayManager.lives);
        }
    }
}
