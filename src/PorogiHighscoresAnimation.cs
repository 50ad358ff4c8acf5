/*
 * On enable the sprite resets to porogiAnim1 and its position tween plays forward. PorogiAnimation
 * plays the sound, swaps to porogiAnim2 and reverses the tween after a 0.5 s delay.
 */
using UnityEngine;

public class PorogiHighscoresAnimation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{
       GetComponent<TweenPosition>().Play(true);
       GetComponent<UISlicedSprite>().spriteName = "porogiAnim1";
	}
	
	void PorogiAnimation()
	{
	   GetComponent<AudioSource>().Play();
	   GetComponent<TweenPosition>().delay = 0.5f;
	   GetComponent<TweenPosition>().Play(false);
	   GetComponent<UISlicedSprite>().spriteName = "porogiAnim2";
	}
	// Update is called once per frame
	void Update () {
	
	
	}
}
