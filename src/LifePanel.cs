/*
 * Each frame, shows GameplayManager.lives as three icons filled from the left, so 2 lives shows
 * two full icons and one empty. Any value outside 0 to 3, such as -1 after game over, leaves the
 * icons unchanged.
 */
using UnityEngine;

public class LifePanel : MonoBehaviour
{
	public UISlicedSprite[] lives;

	void Start()
	{

	}

	void Update()
	{
		switch(GameplayManager.lives)
		{
			case 3:
				lives[0].spriteName = "life";
				lives[1].spriteName = "life";
				lives[2].spriteName = "life";
			break;
			case 2:
				lives[0].spriteName = "life";
				lives[1].spriteName = "life";
				lives[2].spriteName = "no_life";
			break;
			case 1:
				lives[0].spriteName = "life";
				lives[1].spriteName = "no_life";
				lives[2].spriteName = "no_life";
			break;
			case 0:
				lives[0].spriteName = "no_life";
				lives[1].spriteName = "no_life";
				lives[2].spriteName = "no_life";
			break;
		}
	}
}
