using UnityEngine;

/// <summary>
/// Spins its object around the world z axis by rotationSpeed every frame, so the speed depends on
/// frame rate.
/// </summary>
public class ObjRotation : MonoBehaviour {
	public float rotationSpeed = 1f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		 transform.RotateAround(Vector3.forward,rotationSpeed);
	}
}
