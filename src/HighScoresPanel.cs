/*
 * Shows the local top-ten table that SaveHighScore writes to PlayerPrefs. Each enable fills the
 * rows and slides the panel in; closing slides both this panel and the menu back, then deactivates
 * this one through a callback named on the tween. Every 0.1 seconds the world leaderboard frame is
 * shown only while signed in.
 */
using UnityEngine;

public class HighScoresPanel : MonoBehaviour
{
	public GameObject menuPanel;
	private float startingTime;
    private float delay = 0.1f;

	void Start()
	{
		startingTime = Time.time + delay;
	}

	void OnEnable()
	{
		for(int i = 1; i < 11; i++)
		{
			// An empty name or a zero score leaves that row's existing text unchanged.
			if(PlayerPrefs.GetString("HSplayer" + i.ToString()) != string.Empty)
			{
				gameObject.transform.FindChild("Player" + i.ToString()).transform.FindChild("PlayerName").GetComponent<UILabel>().text
				= PlayerPrefs.GetString("HSplayer" + i.ToString());
			}

			if(PlayerPrefs.GetInt("HSscore" + i) != 0)
			{
				gameObject.transform.FindChild("Player" + i.ToString()).transform.FindChild("PlayerScore").GetComponent<UILabel>().text
				= PlayerPrefs.GetInt("HSscore" + i).ToString();
			}
		}

		GetComponent<TweenPosition>().Play(true);
		// Clearing the callback stops the opening slide from deactivating the panel.
		GetComponent<TweenPosition>().callWhenFinished = string.Empty;
	}

	void CloseHighScoresPanel()
	{
        GameObject.Find("GameplayManager").GetComponent<AudioSource>().Play();
        menuPanel.GetComponent<TweenPosition>().Play(false);
		GetComponent<TweenPosition>().Play(false);
		GetComponent<TweenPosition>().callWhenFinished = "DeactivateThisObj";
	}

	void DeactivateThisObj()
	{
		gameObject.SetActiveRecursively(false);
	}

	void ShowWorldLeaderboard()
	{
		GPGSUnityPlugin.ShowLeaderboards();
	}

	public void CheckWorldLeadeboard()
	{
		if(!GPGSUnityPlugin.IsSignedIn())
		{
			gameObject.transform.FindChild("PopUpFrameWorld").gameObject.SetActiveRecursively(false);
		}
		if(GPGSUnityPlugin.IsSignedIn())
		{
			gameObject.transform.FindChild("PopUpFrameWorld").gameObject.SetActiveRecursively(true);
		}
	}

	void Update()
	{
		if(Time.time > startingTime)
		{
			CheckWorldLeadeboard();
			startingTime = Time.time + delay;
		}

		if(Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape closes the panel only when it is fully slid in, at x 0.
            if(gameObject.transform.localPosition.x == 0f)
            {
                CloseHighScoresPanel();
            }
        }
	}
}
