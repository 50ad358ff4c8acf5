using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holographic barrier above the ship: each red that touches it stops, and falls again when the
/// barrier ends after 4, 5 or 7 seconds by size.
/// </summary>
public class Barrier : MonoBehaviour
{
	public enum MyEnum{Small, Medium, Big}
	public MyEnum BarrierType;
	private float endTime;
	private List<Rigidbody> stoppedReds = new List<Rigidbody>();

	void OnEnable()
	{
		switch(BarrierType)
		{
			case MyEnum.Small:
				transform.localScale = new Vector3(0.6f, 1, 1);
				endTime = Time.time + 4;
			break;

			case MyEnum.Medium:
				transform.localScale = new Vector3(0.8f, 1, 1);
				endTime = Time.time + 5;
			break;

			case MyEnum.Big:
				transform.localScale = new Vector3(1, 1, 1);
				endTime = Time.time + 7;
			break;
		}
	}

	void OnTriggerEnter(Collider target)
	{
		if(target.tag == "Red")
		{
			target.attachedRigidbody.velocity = Vector3.zero;
			stoppedReds.Add(target.attachedRigidbody);
		}
	}

	void Update()
	{
		if(Time.time > endTime)
		{
			foreach(Rigidbody red in stoppedReds)
			{
				red.AddForce(Vector3.down * GameplayManager.EnemyImpulse, ForceMode.Impulse);
			}
			stoppedReds.Clear();
			gameObject.SetActiveRecursively(false);
		}
	}
}
