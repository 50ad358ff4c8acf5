/*
 * Start-up scene: Awake enables the play-services debug log and starts the plugin. Start
 * reconnects if the player signed in before and, in the paid build only, grants a one-time bonus
 * of 300 coins. The progress bar follows the x position of a tween target, and StartMenu loads the
 * gameplay scene.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour
{
	public bool isFreeVersion;
	public GameObject progressBar;
	public Transform loadingTween;

    void Awake()
    {
        GPGSUnityPlugin.EnableDebugLog(true);
        GPGSUnityPlugin.StartPlay(true);
    }

	void Start()
	{
		if(PlayerPrefs.GetInt("GPLogged") == 1)
		{
			GPGSUnityPlugin.StartConnections();
		}

		checkBonusCoins();
	}

	void checkBonusCoins()
	{
		if(isFreeVersion)
		{
			return;
		}

		if(PlayerPrefs.GetInt("GotBonusCoins") == 0)
		{
			PlayerPrefs.SetInt("GotBonusCoins", 1);
			PlayerPrefs.SetInt("CurrentCoins", PlayerPrefs.GetInt("CurrentCoins") + 300);
		}
	}

	void StartMenu()
	{
		Application.LoadLevel("Gameplay");
	}

	void Update()
	{
		progressBar.GetComponent<UISlider>().sliderValue = loadingTween.position.x;
	}

}
