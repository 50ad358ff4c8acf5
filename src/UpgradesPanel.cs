using UnityEngine;

/// <summary>
/// Sells the power-up levels, the extra life level and the shield for coins, and slides the panel
/// in and out like the high scores panel.
/// </summary>
public class UpgradesPanel : MonoBehaviour
{
	public GameObject menuPanel;
	// The price the menu checks before it pulses the upgrades label.
	private int price = 50;
	private int maxLevel = 3;

	void OnEnable()
	{
		GetComponent<TweenPosition>().Play(true);
		// Clears any close callback so reopening does not deactivate the panel right after it
		// shows.
		GetComponent<TweenPosition>().callWhenFinished = string.Empty;
	}

	void CloseUpgradesPanel()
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

	void BuyBarrier()
	{
		BuyLevel("BarrierLevel");
	}

	void BuyFreeze()
	{
		BuyLevel("FreezeLevel");
	}

	void BuyFrenzy()
	{
		BuyLevel("FrenzyLevel");
	}

	void BuyBlackHole()
	{
		BuyLevel("BlackHoleLevel");
	}

	void BuyLife()
	{
		BuyLevel("LifeLevel");
	}

	void BuyShield()
	{
		// One shield at a time; it is used up by the first red.
		if(PlayerPrefs.GetInt("ExtraShield") == 0 && Pay())
		{
			PlayerPrefs.SetInt("ExtraShield", 1);
		}
	}

	void BuyLevel(string levelKey)
	{
		if(PlayerPrefs.GetInt(levelKey) < maxLevel && Pay())
		{
			PlayerPrefs.SetInt(levelKey, PlayerPrefs.GetInt(levelKey) + 1);
		}
	}

	bool Pay()
	{
		int coins = PlayerPrefs.GetInt("CurrentCoins");

		if(coins < price)
		{
			return false;
		}

		GameObject.Find("GameplayManager").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt("CurrentCoins", coins - price);
		PlayerPrefs.SetInt("FirstPurchase", 1);
		GameObject.Find("LabelCurrentCoins").GetComponent<UILabel>().text = (coins - price).ToString();
		return true;
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Back closes the panel only when it is fully slid in at x 0.
			if(gameObject.transform.localPosition.x == 0f)
			{
				CloseUpgradesPanel();
			}
		}
	}
}
