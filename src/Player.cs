using UnityEngine;

public class Player : MonoBehaviour {

    /// <summary>
    /// Holds a reference to the gameplay manager. It has no behaviour of its own.
    /// </summary>
    public GameplayManager GpMng;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
