using UnityEngine;

public class PausePanel : MonoBehaviour {
	
	public GameObject confirmPanel;
	
	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Every time the pause panel opens, it opens with the confirmation hidden.
	/// </summary>
	void OnEnable()
	{
		confirmPanel.SetActiveRecursively(false);
	}
	
	void ExitGame()
	{
	    // The time scale goes back to 1 before loading, since a paused scale would otherwise carry
	    // into the reloaded scene.
	    Time.timeScale = 1;
	    Application.LoadLevel("Gameplay");
	}
	
	void ShowConfirmPanel()
	{
	      confirmPanel.SetActiveRecursively(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
