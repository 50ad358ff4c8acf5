/*
 * Animates a clickable creature. While it walks, Update swaps its child sprite between two frames
 * every 0.3 s. PorogiVoice plays a hop: the child tween rises linearly in 0.5 s, then
 * AnimationOnTop replays it backwards with a bounce over 1 s, and AnimationEnded restores the
 * walk. StartAnimation ends it all: the collider is disabled, the child spins, and Update pulls
 * the object toward the player until 2 s have passed, then deactivates it.
 */
using UnityEngine;

public class PorogiAnimation : MonoBehaviour {
		
	public Transform player;
	public AudioClip weeee;
	private bool porogiIsMoving = false;
	private float startingTime;
	private float startingWalkingTime;
	private float delay = 2f;
	private bool porogiIsWalking = true;
	private float walkingDelay = 0.3f;

	
	// Use this for initialization
	void Start () {
		
		startingWalkingTime = Time.time + delay;
		startingWalkingTime = Time.time + walkingDelay;
		porogiIsWalking = true;
	}
	
	public void StartAnimation()
	{
		GetComponent<TweenPosition>().enabled = false;
     	GetComponent<BoxCollider>().enabled = false;

		transform.FindChild("Porogi").GetComponent<TweenPosition>().enabled = false;
		transform.FindChild("Porogi").GetComponent<ObjRotation>().enabled = true;
		porogiIsMoving = true;
		porogiIsWalking = false;
		startingTime = Time.time + delay;
		GetComponent<AudioSource>().clip = weeee;
		GetComponent<AudioSource>().pitch = 1.5f;
		GetComponent<AudioSource>().Play();
	}
	
	void PorogiVoice()
	{
		// Ignoring calls while the audio plays keeps a second hop from restarting the tween chain
		// midway.
		if(GetComponent<AudioSource>().isPlaying)
		{
			return;
		}
		
		porogiIsWalking = false;
		GetComponent<AudioSource>().Play();
		GetComponent<TweenRotation>().enabled = false;
		transform.localRotation = Quaternion.identity;
		transform.FindChild("Porogi").GetComponent<TweenPosition>().enabled = true;
		transform.FindChild("Porogi").GetComponent<TweenPosition>().method = UITweener.Method.Linear;
		transform.FindChild("Porogi").GetComponent<TweenPosition>().callWhenFinished = "AnimationOnTop";
		transform.FindChild("Porogi").GetComponent<TweenPosition>().duration = 0.5f;
		transform.FindChild("Porogi").GetComponent<TweenPosition>().Play(true);
		transform.FindChild("Porogi").GetComponent<UISlicedSprite>().spriteName = "porogiAnim2";

	}
	
	void AnimationOnTop()
	{
	 	transform.FindChild("Porogi").GetComponent<TweenPosition>().method = UITweener.Method.BounceOut;
		transform.FindChild("Porogi").GetComponent<TweenPosition>().callWhenFinished = "AnimationEnded";	 	 	
		transform.FindChild("Porogi").GetComponent<TweenPosition>().duration = 1;
		transform.FindChild("Porogi").GetComponent<TweenPosition>().Play(false);
	 	
	}

	void AnimationEnded()
	{
		GetComponent<TweenRotation>().enabled = true;
		transform.FindChild("Porogi").GetComponent<UISlicedSprite>().spriteName = "porogiAnim3";
		porogiIsWalking = true;
	}
	
	/// <summary>
	/// Only porogiAnim3 and porogiAnim4 alternate; any other sprite name, such as porogiAnim2
	/// during a hop, is left as it is.
	/// </summary>
	void SwitchWalkingAnim()
	{
		
		if (transform.FindChild("Porogi").GetComponent<UISlicedSprite>().spriteName =="porogiAnim3")
		{
			transform.FindChild("Porogi").GetComponent<UISlicedSprite>().spriteName = "porogiAnim4";
			return;
		}
		if (transform.FindChild("Porogi").GetComponent<UISlicedSprite>().spriteName =="porogiAnim4")
		{
			transform.FindChild("Porogi").GetComponent<UISlicedSprite>().spriteName = "porogiAnim3";
			return;
		}

	}
	
	// Update is called once per frame
	void Update () {

		if(porogiIsMoving)
		{
			// Moves 3% of the remaining distance per frame, so the approach speed depends on the
			// frame rate.
			transform.position = Vector3.Lerp(transform.position,player.position,0.03f);
			transform.localScale = Vector3.Lerp(Vector3.one,Vector3.zero,0.5f);
			
			if(Time.time>startingTime)
			{
				gameObject.SetActiveRecursively(false);
			}
		}
		if(porogiIsWalking)
		{
			
			if(Time.time>startingWalkingTime)
			{
				// The next swap is scheduled from now, not from the previous deadline.
				startingWalkingTime = Time.time+walkingDelay;
				SwitchWalkingAnim();
			}
		}
		
	}
}
