using UnityEngine;

/// <summary>
/// Black hole that absorbs each red it touches and lets a green out in its place; it lasts 4, 6 or
/// 8 seconds by size.
/// </summary>
public class BlackHole : MonoBehaviour
{
	public enum MyEnum{Small, Medium, Big}
	public MyEnum BlackHoleType;
	private float endTime;

	void OnEnable()
	{
		switch(BlackHoleType)
		{
			case MyEnum.Small:
				transform.localScale = new Vector3(0.6f, 0.6f, 1);
				endTime = Time.time + 4;
			break;

			case MyEnum.Medium:
				transform.localScale = new Vector3(0.8f, 0.8f, 1);
				endTime = Time.time + 6;
			break;

			case MyEnum.Big:
				transform.localScale = new Vector3(1, 1, 1);
				endTime = Time.time + 8;
			break;
		}
	}

	void OnTriggerEnter(Collider target)
	{
		if(target.tag == "Red")
		{
			GameObject green = PoolManager.Spawn("GreenMobRect");
			green.transform.parent = target.transform.parent;
			green.transform.localPosition = target.transform.localPosition;
			green.transform.localScale = new Vector3(1, 1, 1);
			PoolManager.Despawn(target.gameObject);
		}
	}

	void Update()
	{
		if(Time.time > endTime)
		{
			gameObject.SetActiveRecursively(false);
		}
	}
}
