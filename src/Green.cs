/*
 * Runs one pooled green object: each time the pool enables it, it resets and gets a downward
 * impulse of EnemyImpulse, so later stages fall faster. Touching the player reports to
 * GreenCollision, hides the sprite, shows the explosion and disables the collider so it scores
 * only once. It goes back to the pool below y -1000 and freezes while no round is running.
 */
using UnityEngine;

public class Green : MonoBehaviour
{
	[HideInInspector] public GameplayManager gmMngr;

	void Start()
	{
		gmMngr = GameObject.Find("GameplayManager").GetComponent<GameplayManager>();
	}

	void OnEnable()
    {
    	Initialize();
    }

    void Initialize()
    {
    	// A reused object keeps its last velocity and kinematic flag, so both are reset before the
    	// impulse.
    	rigidbody.velocity = Vector3.zero;
    	rigidbody.isKinematic = false;
        rigidbody.AddForce(Vector3.down * GameplayManager.EnemyImpulse, ForceMode.Impulse);
    	gameObject.transform.FindChild("Explosion").gameObject.SetActiveRecursively(false);
    	gameObject.transform.FindChild("EnemySprite").GetComponent<UISlicedSprite>().alpha = 1;
    	gameObject.GetComponent<CapsuleCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider target)
    {
    	if(target.tag == "Player")
    	{
            gmMngr.GreenCollision();
            gameObject.transform.FindChild("EnemySprite").GetComponent<UISlicedSprite>().alpha = 0;
            gameObject.transform.FindChild("Explosion").gameObject.SetActiveRecursively(true);
            gameObject.GetComponent<CapsuleCollider>().enabled = false;

            gameObject.GetComponent<AudioSource>().Play();
    	}
    }

    void DestroyThisObj()
    {
        PoolManager.Despawn(gameObject);
    }

	void Update()
	{
		if(gameObject.transform.localPosition.y <= -1000f)
		{
			DestroyThisObj();
		}

		if(!GameplayManager.isPlaying)
		{
			gameObject.rigidbody.isKinematic = true;
		} 
	}
}
