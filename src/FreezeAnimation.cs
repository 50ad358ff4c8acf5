using UnityEngine;

/// <summary>
/// Frost over the screen, sized by the freeze level; it shows while the enemies are frozen.
/// </summary>
public class FreezeAnimation : MonoBehaviour
{
	public enum MyEnum{Small, Medium, Big}
	public MyEnum FreezeType;

	void OnEnable()
	{
		switch(FreezeType)
		{
			case MyEnum.Small:
				transform.localScale = new Vector3(0.6f, 0.6f, 1);
			break;

			case MyEnum.Medium:
				transform.localScale = new Vector3(0.8f, 0.8f, 1);
			break;

			case MyEnum.Big:
				transform.localScale = new Vector3(1, 1, 1);
			break;
		}
	}

	void Update()
	{
		if(!PowerUpManager.frozenEnemies)
		{
			gameObject.SetActiveRecursively(false);
		}
	}
}
