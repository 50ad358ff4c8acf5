using UnityEngine;

/// <summary>
/// Credits under the menu; a tap or Back slides the menu back home and hides them.
/// </summary>
public class CreditsPanel : MonoBehaviour
{
	public GameObject menuPanel;

	void CloseCreditsPanel()
	{
		GameObject.Find("GameplayManager").GetComponent<AudioSource>().Play();
		menuPanel.GetComponent<TweenPosition>().Play(false);
		gameObject.SetActiveRecursively(false);
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			CloseCreditsPanel();
		}
	}
}
