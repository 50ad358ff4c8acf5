/*
 * Drives the main menu: each Show method plays the shared click sound from the GameplayManager
 * object, activates one sub-panel, and slides or scales this menu out of view with its own tweens.
 * Update polls every frame. It re-enables the Start, Upgrades and Highscores colliders only while
 * this menu sits at a local x of exactly 0, so they cannot be clicked while it is slid away.
 * Escape quits only when no sub-panel is active.
 */
using UnityEngine;

public class MenuPanel : MonoBehaviour {

	public GameObject highScoresPanel;
	public GameObject upgradesPanel;
	public GameObject creditsPanel;
	public GameObject optionPanel;
	public BoxCollider labelStart;
	public BoxCollider labelUpgrades;
	public BoxCollider labelHighscores;
	
	// Use this for initialization
	void Start () {

        checkFirstPurchase();
	}

	void ShowHighScores()
	{
		GameObject.Find ("GameplayManager").GetComponent<AudioSource>().Play(); 
        // Reset before Play restarts the label's fade from its start, even if a previous fade was
        // still running.
        labelHighscores.GetComponent<TweenAlpha>().Reset();
        labelHighscores.GetComponent<TweenAlpha>().Play(true);
		highScoresPanel.SetActiveRecursively(true);
        // The tween always starts from the menu's rest position (0,0), so its ends are rewritten
        // for each panel: highscores slides it to x = -500, upgrades to x = 500, credits to y =
        // 700.
        GetComponent<TweenPosition>().from.y = 0;
        GetComponent<TweenPosition>().to.y = 0;
        GetComponent<TweenPosition>().from.x = 0;
        GetComponent<TweenPosition>().to.x = -500;
        GetComponent<TweenPosition>().Play(true);
		
	}
	
	void ShowPowerUP()
	{
        GameObject.Find ("GameplayManager").GetComponent<AudioSource>().Play(); 
        labelUpgrades.GetComponent<TweenAlpha>().Reset();
        labelUpgrades.GetComponent<TweenAlpha>().Play(true);
        upgradesPanel.SetActiveRecursively(true);
        GetComponent<TweenPosition>().from.y = 0;
        GetComponent<TweenPosition>().to.y = 0;
        GetComponent<TweenPosition>().from.x = 0;
        GetComponent<TweenPosition>().to.x = 500;
        GetComponent<TweenPosition>().Play(true);
	}
	
	void ShowCreditsPanel()
	{
        GameObject.Find ("GameplayManager").GetComponent<AudioSource>().Play(); 
        creditsPanel.SetActiveRecursively(true);
        GetComponent<TweenPosition>().from.y = 0;
        GetComponent<TweenPosition>().to.y = 700;
        GetComponent<TweenPosition>().from.x = 0;
        GetComponent<TweenPosition>().to.x = 0;
        GetComponent<TweenPosition>().Play(true);
		
	}
	
	void ShowOptionPanel()
	{
        GetComponent<TweenScale>().enabled = true;
        GetComponent<TweenScale>().Play(true);

        optionPanel.SetActiveRecursively(true);
        optionPanel.GetComponent<TweenScale>().Play(true);
	}

    /// <summary>
    /// The Upgrades label pulses only when the saved coins reach 50 and no first purchase is
    /// recorded; otherwise its color tween is stopped and the label is forced back to white.
    /// </summary>
    void checkFirstPurchase()
    {
        if (PlayerPrefs.GetInt("CurrentCoins") >= 50 && PlayerPrefs.GetInt("FirstPurchase") == 0)
        {
            transform.FindChild("LabelPowerUp").GetComponent<TweenColor>().enabled = true;
        }
        else
        {
            transform.FindChild("LabelPowerUp").GetComponent<TweenColor>().enabled = false;
            transform.FindChild("LabelPowerUp").GetComponent<UILabel>().color = Color.white;
        }
    }

    void ActivateButtons()
    {
        labelHighscores.enabled = true;
        labelStart.enabled = true;
        labelUpgrades.enabled = true;

    }

    void DeactivateButtons()
    {
        labelHighscores.enabled = false;
        labelStart.enabled = false;
        labelUpgrades.enabled = false;
    }

    void ExitGame()
    {
        GPGSUnityPlugin.StopPlay();
        Application.Quit();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!upgradesPanel.active && !creditsPanel.active && !highScoresPanel.active && !optionPanel.active)
            {
                   ExitGame();
            }
        }

        // This is an exact float comparison: the buttons stay disabled for the whole slide and
        // come back only when the menu is back at x = 0.
        if (transform.localPosition.x == 0)
        {
            ActivateButtons();
        }
        else
        {
            DeactivateButtons();
        }

    }
}
