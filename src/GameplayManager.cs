/*
 * Runs one round of a falling-object game: it spawns pooled green and red objects at a timed
 * interval, tracks score, combo and lives, raises difficulty every ten seconds, and handles pause,
 * game over, restart and the local top-ten table. Most of the state is static so other scripts
 * read it directly; for example, Green, Gravity, LifePanel and IconAlpha read lives, isPlaying,
 * EnemyImpulse and the sound flags. GreenCollision and RedCollision feed AddScorePoint and
 * CheckLives, and CheckLives ends the round through GameOver. The pause countdown chains
 * CounterAdd and ResumeGameplay by name as tween finish callbacks, so renaming them breaks
 * resuming.
 */
using UnityEngine; 
using System.Collections;

public class GameplayManager : MonoBehaviour
{
    /// <summary>
    /// Inspector switch, copied into the static isFreeVersion in Start so code without a reference
    /// to this component can tell which build is running.
    /// </summary>
    public bool FREEVersion;
    public static bool isFreeVersion;
	public GameObject porogiCharacter;
    public UILabel labelScore;
    public GameObject labelGreen;  
    public GameObject labelLife;
    public GameObject gameOverPanel;
    public GameObject menuPanel;
    public GameObject labelStage;
    public AudioSource audioSrc;
    public AudioClip menuClip;
    public AudioClip gameplayClip;
    public AudioClip gameOverJingle;
    public AudioClip gameOverBG;
    /// <summary>
    /// While true, Update lowers the music volume by 0.5 per second until it reaches zero;
    /// StartStage1 sets it and StartGame clears it.
    /// </summary>
    private bool startedAudioFade = false;
    /// <summary>
    /// Coins inserted on the game-over screen; after two inserts, the next RestartGame call reloads
    /// the scene.
    /// </summary>
    private int restartCoins = 0;
    /// <summary>
    /// Set by OnApplicationPause and checked one second after the app link is opened, to tell
    /// whether the app left the foreground.
    /// </summary>
    private bool leftApp = false;

	public static int score;
	/// <summary>
	/// Added to EnemyImpulse at each new stage, so stage 5 runs at 1.4 after Start sets the impulse
	/// to 1.
	/// </summary>
	private float impulseIncrement = 0.1f;
	/// <summary>
	/// Downward impulse given to each green object when it is enabled, and part of the pull scale
	/// in Gravity; Start resets it to 1 every round.
	/// </summary>
	public static float EnemyImpulse = 0.5f;
	/// <summary>
	/// Countdown value shown after resuming: 3, 2, 1, then GO.
	/// </summary>
	private int pauseTimer = 3;
    /// <summary>
    /// Threshold on a roll from 0 to 100: rolls up to 70 spawn a green object, which is 71 of the
    /// 101 possible values.
    /// </summary>
    private int greenChance = 70;
    private float xRandPos;
    private int stage = 1;
    /// <summary>
    /// Score multiple at which CheckBonusLife grants a life while below three.
    /// </summary>
    private int extraLifeInterval = 100;
    public GameObject redScreen;
	public static int lives;
	/// <summary>
	/// Lives count at the last CheckLives, used to choose a green or a red flash.
	/// </summary>
	private int prevLives;
	public static bool isPlaying;
	public static bool gameIsPaused;

	public GameObject pausePanel;
	public GameObject pauseButton;
	public GameObject labelAction;
	public GameObject player;
	public GameObject fireSprite;
	public GameObject explosionSprite;
    public GameObject speedEffect;
    public GameObject greenComboBonus; 
    public GameObject greenComboStreak;
    public UILabel greenComboLabel;
    public static int greenComboCount;
    public static int maxGreenComboCount;

	/// <summary>
	/// Time.time at which the next spawn is due.
	/// </summary>
	private float startingTime;
    /// <summary>
    /// Seconds between spawns; NextStage shortens it.
    /// </summary>
    private float delay = 0.7f;
    public Transform panelTransf;
    private GameObject newObj;
    public GameObject extraLife;
    /// <summary>
    /// Lets SaveHighScore insert a score at most once per round, since both RestartGame and
    /// OnApplicationPause call it.
    /// </summary>
    private bool ScoreAlreadySaved;
    private float stageTimerDelay = 10f;
    /// <summary>
    /// Time.time at which the next stage begins.
    /// </summary>
    private float startingStageTimer;
    public static bool musicON = true;
    public static bool fxON = true;

    /// <summary>
    /// Start resets it to 0; CheckFreezeCrashScore maps the saved FreezeLevel 1, 2 and 3 to 3, 5
    /// and 7.
    /// </summary>
    public static int FreezeCrashScore;

	void Start()
	{  
        // The free build also initialises the ad plugin; the paid build hides the free-version
        // label.
        if(FREEVersion)
        {
            isFreeVersion = true;
            AdBuddizBinding.init();
        }

        if(!FREEVersion)
        {
            isFreeVersion = false;
            GameObject.Find("LabelFREEversion").SetActiveRecursively(false);
        }

        //sensitivity
        if(PlayerPrefs.GetInt("SensitivityChanged") == 1)
        {
            // Drag works on x only, using the saved sensitivity if the player changed it and 1
            // otherwise; ResumeGameplay repeats this after PauseGame zeroes the scale.
            player.GetComponent<UIDragObject>().scale = new Vector3(PlayerPrefs.GetFloat("PlayerSensitivity"), 0, 0);
        }

        if(PlayerPrefs.GetInt("SensitivityChanged") == 0)
        {
            player.GetComponent<UIDragObject>().scale = new Vector3(1f, 0, 0);
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    	// The first spawn is due delay seconds after load, but Update spawns nothing until
    	// StartGame sets isPlaying.
    	startingTime = Time.time + delay;
    	// Static fields keep their values when the scene is reloaded with LoadLevel, so each round
    	// resets them here.
    	isPlaying = false;
		lives = 3;
		prevLives = 3;
		score = 0;
		EnemyImpulse = 1f;
		gameIsPaused = false;

        ScoreAlreadySaved = false;
    	maxGreenComboCount = 0;
    	greenComboCount = 0;
        FreezeCrashScore = 0;

        // musicON is static and survives reloads, so a mute chosen in one round carries into the
        // next.
        if(musicON == true)
        {
            audioSrc.volume = 1f;
        }
        else if(musicON == false)
        {
            audioSrc.volume = 0f;
        }

        GameObject.Find("LabelCurrentCoins").GetComponent<UILabel>().text = PlayerPrefs.GetInt("CurrentCoins").ToString();

        //check extra shield
        if(PlayerPrefs.GetInt("ExtraShield") == 0)
        {
            // The shield sprite stays visible only when the ExtraShield pref is nonzero.
            GameObject.Find("ShieldSprite").SetActiveRecursively(false);
        }
	}

    void ShowAchievements()
    {
        GPGSUnityPlugin.ShowAchievements();
    }

    void CheckBonusLife()
    {
        // AddScorePoint calls this once per single point, so a bonus that jumps the score from 95
        // to 105 still passes exactly 100 and can award a life. At three lives nothing happens.
        if(score % extraLifeInterval == 0 && lives < 3)
        {
            extraLife.SetActiveRecursively(true);
            lives += 1;
            CheckLives();
        }
    }

    void NextStage()
    {
        // Update calls this every stageTimerDelay seconds while playing. Starting from 0.7, the
        // spawn delay drops by 0.05 per stage until it is no longer above 0.1, which takes about
        // twelve stages.
        EnemyImpulse += impulseIncrement; 
        stage++;
        labelStage.GetComponent<UILabel>().text = "STAGE " + stage.ToString();
        labelStage.GetComponent<TweenPosition>().Reset();
        labelStage.GetComponent<TweenPosition>().Play(true);

        if(delay > 0.1f)
        {
            delay -= 0.05f; 
        }
    }

    public void GreenCollision()
    {
    	// Shows the floating green label at the player's x and restarts its scale and alpha
    	// tweens.
    	labelGreen.SetActiveRecursively(true);

    	labelGreen.transform.localPosition = new Vector3(player.transform.FindChild("PlayerSprite").localPosition.x, -210f, 0);

    	labelGreen.GetComponent<TweenScale>().Reset();
    	labelGreen.GetComponent<TweenAlpha>().Reset();
    	labelGreen.GetComponent<TweenScale>().Play(true);
    	labelGreen.GetComponent<TweenAlpha>().Play(true);

        // The combo rises by one per call, so each achievement count of 50, 200 and 600 is met
        // exactly once per streak.
        greenComboCount++;

        if(greenComboCount == 50)
        {
            GPGSUnityPlugin.UnlockAchievement("ACHIEVEMENT_ID_COMBO_50");
        }

        if(greenComboCount == 200)
        {
            GPGSUnityPlugin.UnlockAchievement("ACHIEVEMENT_ID_COMBO_200");
        }

        if(greenComboCount == 600)
        {
            GPGSUnityPlugin.UnlockAchievement("ACHIEVEMENT_ID_COMBO_600");
        }

        greenComboLabel.text = greenComboCount.ToString();
        greenComboLabel.GetComponent<TweenScale>().Reset();
        greenComboLabel.GetComponent<TweenScale>().Play(true);

        if(greenComboCount > maxGreenComboCount)
        {
            maxGreenComboCount = greenComboCount;
        }

        // The base point is added first, so the bonus below already includes it.
        AddScorePoint(1);

        // Every 50th consecutive green adds (score + combo) / 10 with integer division. Example:
        // at combo 50 with score 120 after the base point, the bonus is 17 points.
        if(greenComboCount % 50 == 0 && greenComboCount > 0)
        {
            greenComboBonus.SetActiveRecursively(true);
            AddScorePoint((score + greenComboCount) / 10);
        }
    }

    public void RedCollision()
    {
        // Vibrates only when effects are on, then breaks the combo and costs one life; CheckLives
        // updates the display and decides game over.
        if(fxON)
        {
            Handheld.Vibrate();
        }

        greenComboCount = 0;
        greenComboLabel.text = greenComboCount.ToString();

        lives -= 1;

        CheckLives();
    }

    public void AddLives(int livesCount)
    {
        // At full lives the pickup becomes livesCount * 10 points, with a floating label and
        // achievement progress. Otherwise lives are added and capped at 3, so 2 lives plus 2 gives
        // 3.
        if(lives == 3)
        {
            labelLife.GetComponent<UILabel>().text = "+" + livesCount * 10;
            labelLife.SetActiveRecursively(true);

            labelLife.transform.localPosition = new Vector3(player.transform.FindChild("PlayerSprite").localPosition.x, -200f, 0);

            labelLife.GetComponent<TweenScale>().Reset();
            labelLife.GetComponent<TweenAlpha>().Reset();
            labelLife.GetComponent<TweenScale>().Play(true);
            labelLife.GetComponent<TweenAlpha>().Play(true);

            AddScorePoint(livesCount * 10);

            GPGSUnityPlugin.IncrementAchievement("ACHIEVEMENT_ID_EXTRA_LIFE_POINTS", livesCount * 10);
        }
        else
        {
            lives += livesCount;

            if(lives > 3)
            {
                lives = 3;
            }

            CheckLives();
        }
    }

    void CheckLives()
    {
        //trigger TweenColor
        if(lives > prevLives)
        {
            // A rise since the last check flashes the ship from green and a drop flashes it from
            // red; an unchanged count gives no flash.
            player.transform.FindChild("PlayerSprite").FindChild("SpaceShip_Sprite").GetComponent<TweenColor>().from = Color.green;
            player.transform.FindChild("PlayerSprite").FindChild("SpaceShip_Sprite").GetComponent<TweenColor>().Reset();
            player.transform.FindChild("PlayerSprite").FindChild("SpaceShip_Sprite").GetComponent<TweenColor>().Play(true);
        
        }
        if(lives < prevLives)
        {
            player.transform.FindChild("PlayerSprite").FindChild("SpaceShip_Sprite").GetComponent<TweenColor>().from = Color.red;
            player.transform.FindChild("PlayerSprite").FindChild("SpaceShip_Sprite").GetComponent<TweenColor>().Reset();
            player.transform.FindChild("PlayerSprite").FindChild("SpaceShip_Sprite").GetComponent<TweenColor>().Play(true);
        }

        // Lives 3, 2 and 1 pick the matching ship sprite and hide the red overlay; at 0 the
        // overlay shows.
        if(lives == 3)
        {
			player.transform.FindChild("PlayerSprite").FindChild("SpaceShip_Sprite").GetComponent<UISlicedSprite>().spriteName = "SpaceShip_3Life";
			redScreen.SetActiveRecursively(false);
			prevLives = 3;
        }

        if(lives == 2)
        {
			player.transform.FindChild("PlayerSprite").FindChild("SpaceShip_Sprite").GetComponent<UISlicedSprite>().spriteName = "SpaceShip_2Life";
			redScreen.SetActiveRecursively(false);
			prevLives = 2;
        }

        if(lives == 1)
        {
			player.transform.FindChild("PlayerSprite").FindChild("SpaceShip_Sprite").GetComponent<UISlicedSprite>().spriteName = "SpaceShip_1Life";
			redScreen.SetActiveRecursively(false);
			prevLives = 1;
        }

        if(lives == 0)
        {
			player.transform.FindChild("PlayerSprite").FindChild("SpaceShip_Sprite").GetComponent<UISlicedSprite>().spriteName = "SpaceShip_0Life";
			redScreen.SetActiveRecursively(true);
			prevLives = 0;
        }

        // Only going below zero ends the round, so a player at 0 lives survives until one more
        // hit; prevLives is not updated here.
        if(lives < 0)
        {
            GameOver();
        }
    }

    void StartGame()
    {
    	// isPlaying gates spawning and the stage timer in Update.
    	isPlaying = true;
    	pauseButton.SetActiveRecursively(true);

        // Clearing the stage label's finish callback makes the banner replays in NextStage call
        // nothing when they end.
        labelStage.GetComponent<TweenPosition>().callWhenFinished = string.Empty;

        // Switches to the gameplay clip and stops the menu fade; the volume goes to 0.8 only when
        // music is on.
        audioSrc.clip = gameplayClip;
        startedAudioFade = false;
        audioSrc.Play();
        if(musicON == true)
        {
            audioSrc.volume = 0.8f;
        }

        fireSprite.SetActiveRecursively(true);

        // Faster, denser particles during play; GameOver slows them again.
        GameObject.Find("ParticleSystem").GetComponent<ParticleSystem>().startSpeed = 2;
        GameObject.Find("ParticleSystem").GetComponent<ParticleSystem>().emissionRate = 15;
        GameObject.Find("ParticleSystem").GetComponent<ParticleSystem>().startLifetime = 2;

        labelAction.GetComponent<TweenAlpha>().enabled = true;
        speedEffect.SetActiveRecursively(true);

        // The first stage change comes ten seconds after play starts.
        startingStageTimer = Time.time + stageTimerDelay;
    }

    void StartStage1()
    {
        // Moves from the menu to play: plays the click sound, puts the character under the Panel
        // object, hides the menu, shows the stage banner and starts the character animation.
        // startedAudioFade makes Update fade out the menu music.
        gameObject.GetComponent<AudioSource>().Play();

        //porogi
        porogiCharacter.transform.parent = GameObject.Find("Panel").transform;

        menuPanel.SetActiveRecursively(false);
        labelStage.SetActiveRecursively(true);

        //Animate
        porogiCharacter.GetComponent<PorogiAnimation>().StartAnimation();
        startedAudioFade = true;

        // Loads the freeze crash score from the saved upgrade level.
        CheckFreezeCrashScore();
        GameObject.Find("G+Panel").SetActiveRecursively(false);
    }

    void CheckFreezeCrashScore()
    {
        // FreezeLevel 0 gives 0 and 1 to 3 give 3, 5 and 7; any other value leaves the current
        // value, which Start set to 0.
        switch(PlayerPrefs.GetInt("FreezeLevel"))
        {
            case 0:
                FreezeCrashScore = 0;
            break;

            case 1:
                FreezeCrashScore = 3;
            break;

            case 2:
                FreezeCrashScore = 5;
            break;

            case 3:
                FreezeCrashScore = 7;
            break;
        }
    }

    void GameOver()
    {
        // The jingle plays once without looping; Update swaps in the looping background clip when
        // it ends.
        audioSrc.loop = false;
        audioSrc.clip = gameOverJingle;
        audioSrc.Play();

        pauseButton.SetActiveRecursively(false);
    	gameOverPanel.SetActiveRecursively(true);
    	// With isPlaying false, spawning and stages stop, Green objects turn kinematic, and Escape
    	// in Update goes to RestartGame.
    	isPlaying = false;
        GameObject.Find("LabelFinalScore").GetComponent<UILabel>().text = score.ToString();

        GameObject.Find("ParticleSystem").GetComponent<ParticleSystem>().startSpeed = 0.4f;
        GameObject.Find("ParticleSystem").GetComponent<ParticleSystem>().emissionRate = 5;
        GameObject.Find("ParticleSystem").GetComponent<ParticleSystem>().startLifetime = 11f;

    	// Hiding the ship and disabling its collider and drag stops further hits and movement.
    	player.transform.FindChild("PlayerSprite").transform.FindChild("SpaceShip_Sprite").gameObject.SetActiveRecursively(false);
    	fireSprite.SetActiveRecursively(false);
    	player.GetComponent<BoxCollider>().enabled = false;
    	player.GetComponent<UIDragObject>().enabled = false;
    	explosionSprite.SetActiveRecursively(true);
		redScreen.SetActiveRecursively(false);

        //Achievements
        GPGSUnityPlugin.IncrementAchievement("ACHIEVEMENT_ID_GAMES_PLAYED_1", 1);
        // Each finished round adds one step to each of three games-played achievements.
        GPGSUnityPlugin.IncrementAchievement("ACHIEVEMENT_ID_GAMES_PLAYED_2", 1);
        GPGSUnityPlugin.IncrementAchievement("ACHIEVEMENT_ID_GAMES_PLAYED_3", 1);
    }

    void PauseGame()
    {
    	// Zeroing the drag scale stops the ship from moving; time scale 0 halts physics and the
    	// Time.time-based spawn and stage timers; the music pauses.
    	gameObject.GetComponent<AudioSource>().Play();
        pausePanel.SetActiveRecursively(true);
        pauseButton.SetActiveRecursively(false);

        player.GetComponent<UIDragObject>().scale = Vector3.zero;

        Time.timeScale = 0;
        gameIsPaused = true;
        audioSrc.Pause();
    }

    void ResumeGame()
    {
        gameObject.GetComponent<AudioSource>().Play();
    	pausePanel.SetActiveRecursively(false);

        // Starts the 3-2-1 countdown. Each time the alpha tween finishes it calls CounterAdd by
        // name, and that callback stays set through 2 and 1 because only CounterAdd's final step
        // changes it.
        pauseTimer = 3;
        labelAction.GetComponent<UILabel>().text = pauseTimer.ToString();
        labelAction.GetComponent<TweenAlpha>().Reset();
        labelAction.GetComponent<TweenAlpha>().callWhenFinished = "CounterAdd";
        labelAction.GetComponent<TweenAlpha>().Play(true);
        labelAction.GetComponent<AudioSource>().Play();
    }

    void ResumeGameplay()
    {
    	// Reached as the tween callback after GO; it restores drag sensitivity the same way Start
    	// does, then time scale and music.
    	pauseButton.SetActiveRecursively(true);

        //player drag sensitivity

        if(PlayerPrefs.GetInt("SensitivityChanged") == 1)
        {
            player.GetComponent<UIDragObject>().scale = new Vector3(PlayerPrefs.GetFloat("PlayerSensitivity"), 0, 0);
        }

        if(PlayerPrefs.GetInt("SensitivityChanged") == 0)
        {
            player.GetComponent<UIDragObject>().scale = new Vector3(1f, 0, 0);
        }
    	
    	Time.timeScale = 1;
    	gameIsPaused = false;

        audioSrc.Play();
    }

    void CounterAdd()
    {
    	// Starting from 3, the first call shows 2, the second shows 1, and the third reaches 0,
    	// shows GO and points the callback at ResumeGameplay.
    	pauseTimer--;

    	if(pauseTimer == 0)
    	{
    		labelAction.GetComponent<UILabel>().text = "GO!";
	        labelAction.GetComponent<TweenAlpha>().Reset();
	        labelAction.GetComponent<TweenAlpha>().callWhenFinished = "ResumeGameplay";
	        labelAction.GetComponent<TweenAlpha>().Play(true);
    	} else {
	        labelAction.GetComponent<UILabel>().text = pauseTimer.ToString();
	        labelAction.GetComponent<TweenAlpha>().Reset();
	        labelAction.GetComponent<TweenAlpha>().Play(true);
            labelAction.GetComponent<AudioSource>().Play();
    	}
    }

    void RestartGame()
    {
        // The first two calls raise restartCoins and update the labels; the third saves the score,
        // shows an ad in the free build and reloads the scene.
        if(restartCoins == 2)
        {
            SaveHighScore();
            if(isFreeVersion)
            {
                AdBuddizBinding.showAd();
            }
            Application.LoadLevel("Gameplay");
        }
        else
        {
            restartCoins += 1;
            if(restartCoins == 2)
            {
               GameObject.Find("LabelRestart").GetComponent<UILabel>().text = "START GAME!"; 
            }
            GameObject.Find("LabelRestartCoins").GetComponent<UILabel>().text = "Insert Coin " + restartCoins.ToString() + "/2";
            GameObject.Find("LabelRestartCoins").GetComponent<TweenScale>().enabled = true;
            GameObject.Find("LabelRestartCoins").GetComponent<TweenScale>().Reset();
            GameObject.Find("LabelRestartCoins").GetComponent<TweenScale>().Play(true);
            GameObject.Find("LabelRestartCoins").GetComponent<AudioSource>().Play();
        }
    }

    void SaveHighScore()
    {
        // Once a score has been inserted, later calls in the same round do nothing.
        if(ScoreAlreadySaved)
        {
            return;
        }

        // The score is read back from the final-score label, which GameOver fills.
        int newScore = int.Parse(GameObject.Find("LabelFinalScore").GetComponent<UILabel>().text);

        PlayerPrefs.SetString("LastPlayer", GameObject.Find("LabelPlayerName").GetComponent<UILabel>().text);

        // Slots 1 to 10 are scanned from the top, and the first slot holding a strictly lower
        // score takes the new one. A tie keeps the older entry, and because unset slots read as 0,
        // a score of 0 is never stored.
        for(int i = 1; i <= 10; i++)
        {
            //check where to place score
            if(PlayerPrefs.GetInt("HSscore" + i) < newScore )
            {
                ScoreAlreadySaved = true;

                int current = PlayerPrefs.GetInt("HSscore" + i);
                string currentPlayer = PlayerPrefs.GetString("HSplayer" + i.ToString());

                //assign score and player name
                PlayerPrefs.SetInt("HSscore" + i, newScore);
                PlayerPrefs.SetString("HSplayer" + i.ToString(), GameObject.Find("LabelPlayerName").GetComponent<UILabel>().text);

                //order rest of scores
                for (int b = 10; b > i; b--)
                {
                    // Lower entries move down one place, starting from the bottom. Example: an
                    // insert at slot 3 copies 9 to 10 and so on down to 4 to 5, then moves the old
                    // slot 3 into 4; the old tenth entry is lost. Setting i to 11 and the outer
                    // break both end the scan.
                    if(b == i + 1)
                    {
                        PlayerPrefs.SetInt("HSscore" + b, current);
                        PlayerPrefs.SetString("HSplayer" + b.ToString(), currentPlayer);

                        i = 11;
                        break;
                    } else {
                        PlayerPrefs.SetInt("HSscore" + b, PlayerPrefs.GetInt("HSscore" + (b-1)));
                        PlayerPrefs.SetString("HSplayer" + b, PlayerPrefs.GetString("HSplayer" + (b-1)));
                    }
                }
                break;
            }
        }
    }

    void SwitchMusic()
    {
        // Toggles the static musicON, which survives reloads, and mutes the music or restores it
        // at 0.8.
        gameObject.GetComponent<AudioSource>().Play();
        if(musicON == true)
        {
            musicON = false;
            audioSrc.volume = 0;
        } else {
            musicON = true;
            audioSrc.volume = 0.8f;
        }
    }

    void SwitchFX()
    {
        // The click sounds only when effects are being turned on; fxON also controls the vibration
        // in RedCollision.
        if(fxON == true)
        {
            fxON = false;
        } else {
            fxON = true;
            gameObject.GetComponent<AudioSource>().Play();
        }
    }

    void SpawnObj()
    {
        // Random.Range with integer arguments excludes the maximum, so x runs from -220 to 219 and
        // the roll from 0 to 100.
        xRandPos = Random.Range(-220, 220);
        int chance = Random.Range(0, 101);

        if(chance <= greenChance)
        {
            // Taken from the pool and placed at the top, y 430, under panelTransf; the local scale
            // is reset because reparenting keeps the world scale.
            newObj = PoolManager.Spawn("GreenMobRect");
            newObj.transform.parent = panelTransf;
            newObj.transform.localPosition = new Vector3(xRandPos, 430, 0);
            newObj.transform.localScale = new Vector3(1, 1, 1);
        }
        else if(chance > greenChance && !PowerUpManager.frozenEnemies && !PowerUpManager.freezeIsInCooldown && !PowerUpManager.frenzyIsActive)
        {
            // A red object spawns only when no freeze, freeze cooldown or frenzy is active;
            // otherwise this tick spawns nothing.
            newObj = PoolManager.Spawn("RedMobRect");
            newObj.transform.parent = panelTransf;
            newObj.transform.localPosition = new Vector3(xRandPos, 430, 0);
            newObj.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public void AddScorePoint(int points)
    {
        // Adds one point at a time so each score value is shown and checked for a bonus life; zero
        // or a negative count adds nothing.
        for(int i = 0; i < points; i++)
        {
            score++;
            SetScoreLabel();
            CheckBonusLife();
        }
    }

    void SetScoreLabel()
    {
        // Pads to four digits, so 7 shows as 0007 and 42 as 0042; from 1000 up the number shows as
        // it is.
        if(score < 10)
        {
            labelScore.text = "000" + score.ToString();
        }
        if(score >= 10 && score < 100)
        {
            labelScore.text = "00" + score.ToString();
        }
        if(score >= 100 && score < 1000)
        {
            labelScore.text = "0" + score.ToString();
        }
        if(score >= 1000)
        {
            labelScore.text = score.ToString();
        }

        labelScore.GetComponent<TweenScale>().Reset();
        labelScore.GetComponent<TweenScale>().Play(true);
    }

    void ExitGame()
    {
        // Ends the play-services session before quitting.
        GPGSUnityPlugin.StopPlay();
        Application.Quit();
    }

    void OpenRatingStore()
    {
        // Opens the store listing that matches the current build.
        if(!isFreeVersion)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.IxriRix.Porogi");
        }

        if(isFreeVersion)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.IxriRix.PorogiLITE");
        }
    }

    void OpenFBPage()
    {
        StartCoroutine("OpenFacebookPage");
    }

    IEnumerator OpenFacebookPage()
    {
        // Tries the app link first. If OnApplicationPause sets leftApp during the one-second wait,
        // the link is taken as opened and the flag is cleared; otherwise the web page opens.
        Application.OpenURL ("fb://page/1416726485214292");
        yield return new WaitForSeconds (1);
            
            if(leftApp) 
            {

            leftApp = false;
         } else {
            Application.OpenURL("https://www.facebook.com/porogithegame");
         }  
    }

    void OnApplicationPause()
    {
        // GameObject.Find sees only active objects, so the save and reload happen only while the
        // game-over panel is showing; a running round is paused instead.
        leftApp = true;

        if(GameObject.Find("GameOverPanel"))
        {
            SaveHighScore();
            Application.LoadLevel("Gameplay");
        }

        if(isPlaying)
        {
            PauseGame();
        }
    }

	void Update()
	{
        //spawn new mob
        if(Time.time > startingTime && isPlaying)
    	{
    		// Each spawn schedules the next one delay seconds from the current time.
    		startingTime = Time.time + delay;
    		SpawnObj();
    	}

        // The streak indicator shows from two consecutive greens.
        if(greenComboCount >= 2)
        {
            greenComboStreak.SetActiveRecursively(true);
        } else {
            greenComboStreak.SetActiveRecursively(false);
        }

        //fade audio
        if(audioSrc.volume > 0 && startedAudioFade == true)
        {
            // At 0.5 per second, a fade from volume 1 takes about two seconds.
            audioSrc.volume -= 0.5f * Time.deltaTime;
        }

        if(!audioSrc.isPlaying && audioSrc.clip == gameOverJingle)
        {
            // Checking the clip makes this swap happen once, after the jingle finishes.
            audioSrc.clip = gameOverBG;
            audioSrc.loop = true;
            audioSrc.Play();
        }

        //stage timer
        if(Time.time > startingStageTimer && isPlaying)
        {
            NextStage();
            startingStageTimer = Time.time + stageTimerDelay;
        }

        if(!isPlaying)
        {
            // Escape restarts only while the restart label is active on the game-over screen.
            if(GameObject.Find("LabelRestart"))
            {
                if(Input.GetKeyDown(KeyCode.Escape))
                {
                    RestartGame();
                }
            }
        }
	}
}
