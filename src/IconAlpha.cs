/*
 * Each frame, draws the icon fully opaque when its setting (music or effects) is on in
 * GameplayManager and at 0.4 alpha when it is off.
 */
using UnityEngine;

public class IconAlpha : MonoBehaviour
{
	public enum MyEnum{music, fx};
	public MyEnum iconType;

	void Start()
	{

	}

	void Update()
	{
		if(iconType == MyEnum.fx)
		{
			if(GameplayManager.fxON == true)
			{
				GetComponent<UISlicedSprite>().alpha = 1f;
			}
			else
			{
				GetComponent<UISlicedSprite>().alpha = 0.4f;
			}
		}

		if(iconType == MyEnum.music)
		{
			if(GameplayManager.musicON == true)
			{
				GetComponent<UISlicedSprite>().alpha = 1f;
			}
			else
			{
				GetComponent<UISlicedSprite>().alpha = 0.4f;
			}
		}
	}
}
