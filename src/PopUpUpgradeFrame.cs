/*
 * Shows a description popup for each upgrade. Every Show method puts its fixed text into the
 * shared label and activates the frame. ResetPopUp empties the label and hides the frame again.
 * The label keeps its last text until another Show call or ResetPopUp replaces it.
 */
using UnityEngine;

public class PopUpUpgradeFrame : MonoBehaviour {
	
	
	public UILabel labelInfos;
	public GameObject popUpFrame;
	/// <summary>
	/// The doubled backslashes keep a literal backslash-n in each string rather than a C# line
	/// break.
	/// </summary>
	private string BarrierInfos  = "Create an olographic barrier. Evil Reds can't pass!\\n \\nLet the barrier go up!";
	private string FreezeInfos =    "Freeze all Evil Reds on the screen!\\n \\nCrash frozen enemies!";
	private string FrenzyInfos =    "Create a portal that will bring Greens from other dimension.\\n \\nAdd some gravity!";
	private string LifeInfos  =    "Extra lives are always good!\\n \\nDon't need it? Convert it in extra points!";
	private string ShieldInfos =    "Create a shield around the ship that will block the first Red.\\n \\nDon't waste your Combo!";
	private string BlackHoleInfos = "Generate a Black Hole wich will absorb Reds!\\n\\nIf something enter, something can come out..";
	
	// Use this for initialization
	void Start () {
		
	}
	
	void ShowBarrierPopUp()
	{
	    labelInfos.text = BarrierInfos;
	    popUpFrame.SetActiveRecursively(true);
	}

	void ShowFreezePopUp()
	{
	    labelInfos.text = FreezeInfos;
	    popUpFrame.SetActiveRecursively(true);
	}
	
	void ShowFrenzyPopUp()
	{
	    labelInfos.text = FrenzyInfos;
	    popUpFrame.SetActiveRecursively(true);
	}	
	
	void ShowBlackHolePopUp()
	{
	    labelInfos.text = BlackHoleInfos;
	    popUpFrame.SetActiveRecursively(true);
	}
	
	void ShowLifePopUp()
	{
	    labelInfos.text = LifeInfos;
	    popUpFrame.SetActiveRecursively(true);
	}
	
	void ShowShieldPopUp()
	{
	    labelInfos.text = ShieldInfos;
	    popUpFrame.SetActiveRecursively(true);
	}
	
	void ResetPopUp()
	{
	    labelInfos.text = "";
	    popUpFrame.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
