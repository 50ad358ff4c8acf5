using UnityEngine;

/// <summary>
/// Portal on the ship that carries the Gravity pull; its size sets the pull's range, and it shows
/// while the frenzy is active.
/// </summary>
public class FrenzyAnimation : MonoBehaviour
{
	public enum MyEnum{Small, Medium, Big}
	public MyEnum FrenzyType;

	void OnEnable()
	{
		switch(FrenzyType)
		{
			case MyEnum.Small:
				transform.localScale = new Vector3(0.8f, 0.8f, 1);
				Gravity.range = 0.8f;
			break;

			case MyEnum.Medium:
				transform.localScale = new Vector3(1, 1, 1);
				Gravity.range = 1f;
			break;

			case MyEnum.Big:
				transform.localScale = new Vector3(1.2f, 1.2f, 1);
				Gravity.range = 1.2f;
			break;
		}
	}

	void Update()
	{
		if(!PowerUpManager.frenzyIsActive)
		{
			gameObject.SetActiveRecursively(false);
		}
	}
}
