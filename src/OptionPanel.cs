/*
 * Runs the options dialog. On enable it restores the saved sensitivity into the slider and fades
 * in the background. Each slider change writes the sensitivity to the player drag object and
 * PlayerPrefs at once. Closing plays this panel's scale tween, the menu's scale tween and the
 * background fade in reverse, and the panel deactivates itself only when its own tween finishes.
 */
using UnityEngine;

public class OptionPanel : MonoBehaviour {
	
	public UIDragObject player;
	public UISlider slider;
	public GameObject menuPanel;
    public GameObject backgroundSprite;
    public UILabel labelSliderValue;
    public UILabel musicONOFF;
    public UILabel fxONOFF;


	// Use this for initialization
	void Start () {
		
	}

	void OnEnable()
	{
        // Cleared so the opening scale tween does not call DeactivateOptionPanel, which
        // CloseOptionPanel arms for the reverse tween.
        GetComponent<TweenScale>().callWhenFinished = string.Empty;
        if (PlayerPrefs.GetInt("SensitivityChanged") == 1)
        {
            // The stored sensitivity is the slider value plus 0.5, so a saved 1.25 puts the slider
            // at 0.75; unchanged settings default to 0.5, that is, sensitivity 1.0.
            slider.sliderValue = PlayerPrefs.GetFloat("PlayerSensitivity") - 0.5f;
        }

        if (PlayerPrefs.GetInt("SensitivityChanged") == 0)
        {
            slider.sliderValue = 0.5f;
        }
        backgroundSprite.GetComponent<TweenAlpha>().Play(true);
        
	}

	void CloseOptionPanel()
	{
        GetComponent<TweenScale>().callWhenFinished = "DeactivateOptionPanel";
		GetComponent<TweenScale>().Play(false);
		menuPanel.GetComponent<TweenScale>().Play(false);
        backgroundSprite.GetComponent<TweenAlpha>().Play(false);
		
		
	}
	
	void DeactivateOptionPanel()
	{
	    gameObject.SetActiveRecursively(false);
	}
	
	void OnSliderChange(float sensValue)
	{
 		player.scale = new Vector3(sensValue+0.5f,0,0);
 		PlayerPrefs.SetInt("SensitivityChanged",1);
 		PlayerPrefs.SetFloat("PlayerSensitivity",sensValue+0.5f);
		
        	// The label changes only on the exact values 0, 0.25, 0.5, 0.75 and 1; any other value
        	// keeps the previous text.
        	if (sensValue == 0f)
        	{
                labelSliderValue.text = "very low";
        	}
        	
        	if (sensValue == 0.25f)
        	{
                labelSliderValue.text = "low";
        	}
        	
        	if (sensValue == 0.5f)
        	{
                labelSliderValue.text = "normal";
        	}
        	
        	
    		if (sensValue == 0.75f)
        	{
                labelSliderValue.text = "high";
        	}
        	
        	if (sensValue == 1f)
        	{
                labelSliderValue.text = "very high";
        	}
	}

    void checkLabelOnOff()
    {
        if(GameplayManager.fxON)
        {
            fxONOFF.text = "ON"; 
        }
        if(!GameplayManager.fxON)
        {
            fxONOFF.text = "OFF";
        }
        if (GameplayManager.musicON)
        {
            musicONOFF.text = "ON";
        }
        if (!GameplayManager.musicON)
        {
            musicONOFF.text = "OFF";
        }
    }

	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            CloseOptionPanel();
        }


        checkLabelOnOff();
 	}
}
