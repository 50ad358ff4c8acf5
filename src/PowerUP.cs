/*
 * Drives one falling pickup that the player catches to trigger an effect. Each activation from the
 * pool runs OnEnable, which resets physics and places the pickup under "Anchor" at a random x and
 * y 450. Start runs once, after the first OnEnable, and caches the PowerUpManager. On contact with
 * the player, the pickup's kind selects a PowerUpManager call and its strength, and most kinds
 * then return to the pool. Update watches the height and the global play flag.
 */
using UnityEngine;

public class PowerUP : MonoBehaviour {
	
	/// <summary>
	/// Four colour groups of three shapes, plus three extra-life tiers; each value selects one
	/// branch in OnTriggerEnter.
	/// </summary>
	public enum MyEnum{
		BluePentagon,
		BlueSquare,
		BlueTriangle,
		
		PurplePentagon,
		PurpleSquare,
		PurpleTriangle,
				
		YellowPentagon,
		YellowSquare,
		YellowTriangle,
		
		ExtraLife1,
		ExtraLife2,
		ExtraLife3,
		
		GrayPentagon,
		GraySquare,
		GrayTriangle
		}
	
	public MyEnum PowerUpType;
	/// <summary>
	/// Cached in Start, so the scene needs an object named "PowerUpManager" carrying that
	/// component.
	/// </summary>
	private PowerUpManager pUpMng;
	
	// Use this for initialization
	void Start () {
		pUpMng = GameObject.Find("PowerUpManager").GetComponent<PowerUpManager>();
	}
	
	void OnEnable(){
		Initialize();
	}

	void Initialize(){
		
		// Clears velocity and the freeze carried over from the previous fall of a pooled instance.
		rigidbody.velocity = Vector3.zero;
		rigidbody.isKinematic = false;
		// The pickup is reparented before scale and position are set, so both are local to
		// "Anchor".
		transform.parent = GameObject.Find("Anchor").transform;
		transform.localScale = Vector3.one;
		// The int overload excludes the maximum, so x is a whole number from -215 to 214.
		float posX = Random.Range(-215,215);
		transform.localPosition = new Vector3(posX,450,0);
	}
	
	/// <summary>
	/// Within a colour the strength rises from triangle to square to pentagon; for example, purple
	/// barriers get 4, 5 and 7.
	/// </summary>
	void OnTriggerEnter(Collider target){
		if(target.tag == "Player"){
			if(PowerUpType == MyEnum.PurpleTriangle){
				pUpMng.ActivateBarrier(4);
				DespawnThisObj();
			}
			
			if(PowerUpType == MyEnum.PurpleSquare){
				pUpMng.ActivateBarrier(5);
				DespawnThisObj();
			}
			
			if(PowerUpType == MyEnum.PurplePentagon){
				pUpMng.ActivateBarrier(7);
				DespawnThisObj();
			}
			
			
			
			if(PowerUpType == MyEnum.YellowTriangle){
				pUpMng.ActivateFrenzy(3);
				DespawnThisObj();
			}
			
			if(PowerUpType == MyEnum.YellowSquare){
				pUpMng.ActivateFrenzy(4);
				DespawnThisObj();
			}
			
			if(PowerUpType == MyEnum.YellowPentagon){
				pUpMng.ActivateFrenzy(5);
				DespawnThisObj();
			}
			
			
			
			if(PowerUpType == MyEnum.BlueTriangle){
				pUpMng.ActivateFreeze(2);
				DespawnThisObj();
			}
			
			if(PowerUpType == MyEnum.BlueSquare){
				pUpMng.ActivateFreeze(3);
				DespawnThisObj();
			}
			
			if(PowerUpType == MyEnum.BluePentagon){
				pUpMng.ActivateFreeze(5);
				DespawnThisObj();
			}
			
			
			
			if(PowerUpType == MyEnum.GrayTriangle){
				pUpMng.ActivateBlackHole(4);
				DespawnThisObj();
			}
			
			if(PowerUpType == MyEnum.GraySquare){
				pUpMng.ActivateBlackHole(6);
				DespawnThisObj();
			}
			
			if(PowerUpType == MyEnum.GrayPentagon){
				pUpMng.ActivateBlackHole(8);
				DespawnThisObj();
			}
		
			// Extra-life pickups are not despawned. Disabling the collider stops a second catch,
			// the rigidbody freezes in place, and the LifeSprite tweens play.
			if(PowerUpType == MyEnum.ExtraLife1){
				pUpMng.AddExtraLife(1);
				audio.Play();
				transform.FindChild("LifeSprite").GetComponent<TweenScale>().enabled = true;
				transform.FindChild("LifeSprite").GetComponent<TweenPosition>().enabled = true;
				GetComponent<BoxCollider>().enabled = false;
				GetComponent<Rigidbody>().isKinematic = true;
				transform.FindChild("no_life").gameObject.SetActiveRecursively(false);
			}
			
			if(PowerUpType == MyEnum.ExtraLife2){
				pUpMng.AddExtraLife(2);
				audio.Play();
				transform.FindChild("LifeSprite").GetComponent<TweenScale>().enabled = true;
				transform.FindChild("LifeSprite").GetComponent<TweenPosition>().enabled = true;
				GetComponent<BoxCollider>().enabled = false;
				GetComponent<Rigidbody>().isKinematic = true;
				transform.FindChild("no_life").gameObject.SetActiveRecursively(false);
			}
			
			if(PowerUpType == MyEnum.ExtraLife3){
				pUpMng.AddExtraLife(3);
				audio.Play();
				transform.FindChild("LifeSprite").GetComponent<TweenScale>().enabled = true;
				transform.FindChild("LifeSprite").GetComponent<TweenPosition>().enabled = true;
				GetComponent<BoxCollider>().enabled = false;
				GetComponent<Rigidbody>().isKinematic = true;
				transform.FindChild("no_life").gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	void DestroyThiObj(){
		Destroy(this.gameObject);
	}
	
	void DespawnThisObj(){
		PoolManager.Despawn(this.gameObject);
	}
	
	void Update(){
		// Below -270 the pickup can no longer be caught. At -1000 it is destroyed rather than
		// returned to the pool.
		if(transform.localPosition.y <= -270){
			GetComponent<BoxCollider>().enabled = false;
		}
		
		if(transform.localPosition.y <= -1000){
			Destroy(this.gameObject);
		}
		
		// This freezes the fall while play is stopped. Initialize makes the rigidbody
		// non-kinematic again on the next spawn.
		if(GameplayManager.isPlaying == false){
			rigidbody.isKinematic = true;
		}
	}

}
