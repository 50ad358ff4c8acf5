/*
 * Keeps the sign-in panel in step with play-services sign-in: every 0.1 seconds it asks the plugin
 * whether the user is signed in, shows the matching button and dims the achievements label when
 * signed out. LogIn and LogOut store GPLogged, which LoadingScene reads at startup to reconnect
 * automatically.
 */
using UnityEngine;

public class GooglePanel : MonoBehaviour
{
	public GameObject signInButton;
	public GameObject signOutButton;
	public UILabel labelAchievements;
	private float startingTime;
    private float delay = 0.1f;

	void Start()
	{
		startingTime = Time.time + delay;
	}

	void LogIn()
	{
		GPGSUnityPlugin.BeginUserInitiatedSignIn();
		PlayerPrefs.SetInt("GPLogged", 1);
	}

	void LogOut()
	{
		GPGSUnityPlugin.SignOut();
		PlayerPrefs.SetInt("GPLogged", 0);
	}

	void CheckIfSigned()
	{
		if(GPGSUnityPlugin.IsSignedIn())
		{
			labelAchievements.alpha = 1f;
			signInButton.SetActiveRecursively(false);
			signOutButton.SetActiveRecursively(true);
		}
		if(!GPGSUnityPlugin.IsSignedIn())
		{
			labelAchievements.alpha = 0.5f;
			signInButton.SetActiveRecursively(true);
			signOutButton.SetActiveRecursively(false);
		}
	}

	void Update()
	{
		if(Time.time > startingTime)
		{
			CheckIfSigned();
			startingTime = Time.time + delay;
		}
	}
}
