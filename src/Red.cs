using UnityEngine;

/// <summary>
/// A pooled evil object, Green's twin: on the ship it costs a life, unless the enemies are frozen
/// (crashed for points) or a shield is showing (the shield takes the hit).
/// </summary>
public class Red : MonoBehaviour
{
	[HideInInspector] public GameplayManager gmMngr;

	void Start()
	{
		gmMngr = GameObject.Find("GameplayManager").GetComponent<GameplayManager>();
	}

	void OnEnable()
	{
		// OnEnable runs on each pool spawn, so velocity, sprite and collider come back to a fresh
		// state.
		Initialize();
	}

	void Initialize()
	{
		rigidbody.velocity = Vector3.zero;
		rigidbody.AddForce(Vector3.down * GameplayManager.EnemyImpulse, ForceMode.Impulse);
		gameObject.transform.FindChild("Explosion").gameObject.SetActiveRecursively(false);
		gameObject.transform.FindChild("EnemySprite").GetComponent<UISlicedSprite>().alpha = 1;
		gameObject.GetComponent<CapsuleCollider>().enabled = true;
	}

	void OnTriggerEnter(Collider target)
	{
		if(target.tag == "Player")
		{
			GameObject shield = GameObject.Find("ShieldSprite");

			if(PowerUpManager.frozenEnemies)
			{
				gmMngr.AddScorePoint(GameplayManager.FreezeCrashScore);
			}
			else if(shield)
			{
				// The shield blocks only the first red and the combo is kept.
				shield.SetActiveRecursively(false);
				PlayerPrefs.SetInt("ExtraShield", 0);
			}
			else
			{
				gmMngr.RedCollision();
			}

			gameObject.transform.FindChild("EnemySprite").GetComponent<UISlicedSprite>().alpha = 0;
			gameObject.transform.FindChild("Explosion").gameObject.SetActiveRecursively(true);
			// The collider is turned off so one object hits only once.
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
		// Returned to the pool once far below the screen.
		if(gameObject.transform.localPosition.y <= -1000f)
		{
			DestroyThisObj();
		}

		if(!GameplayManager.isPlaying)
		{
			// Freezes falling objects after game over.
			gameObject.rigidbody.isKinematic = true;
		}
		else
		{
			// Holds still while the enemies are frozen.
			gameObject.rigidbody.isKinematic = PowerUpManager.frozenEnemies;
		}
	}
}
