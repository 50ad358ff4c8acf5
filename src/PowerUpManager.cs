/*
 * Spawns and runs power-ups. Once every 10 s while GameplayManager.isPlaying is true, Update rolls
 * a colour and spawns a pooled pickup whose shape comes from that power's saved upgrade level. The
 * Activate methods take the effect's duration in seconds and pick the effect size from it. They
 * show the effect, tint the shared bar and tween powerUpTween's x from 1 to 0 over that time, and
 * Update copies that x into the bar slider each frame. Freeze and frenzy end through timers
 * checked in Update and publish their state in static flags.
 */
using UnityEngine;

public class PowerUpManager : MonoBehaviour {
	
	public GameplayManager gameMng;
	public GameObject powerUpBar;
	public GameObject powerUpTween;
	public GameObject barrierAnimation;
	public GameObject freezeAnimation;
	public GameObject freezeCooldown;
	public GameObject frenzyAnimation;
	public GameObject blackHoleAnimation;
	private float startingTime;
	/// <summary>
	/// Static flags outlive a scene load, which is why Start resets all three.
	/// </summary>
	public static bool frozenEnemies = false;
	public static bool freezeIsInCooldown;
	public static bool frenzyIsActive;
	/// <summary>
	/// Seconds between spawn attempts; a roll whose power is at level 0 spawns nothing and still
	/// waits the full delay.
	/// </summary>
	private float delay = 10f;
	private float startingFreezeTime;
	private float freezeDelay;
	private float startingFrenzyTime;
	private float frenzyDelay;


	// Use this for initialization
	void Start () {
 		
 		startingTime = Time.time + delay;
 		frozenEnemies = false;
 		freezeIsInCooldown = false;
        frenzyIsActive = false;
	}
	
	public void ActivateBarrier(int barrierTime)
	{
        // Only durations 4, 5 and 7 choose a size; any other value keeps the barrier's previous
        // type but still runs the bar for that many seconds.
        if(barrierTime == 4)
        {
            barrierAnimation.GetComponent<Barrier>().BarrierType = Barrier.MyEnum.Small;
        }
        
        if(barrierTime == 5)
        {
            barrierAnimation.GetComponent<Barrier>().BarrierType = Barrier.MyEnum.Medium;
        }
        
        if(barrierTime == 7)
        {
            barrierAnimation.GetComponent<Barrier>().BarrierType = Barrier.MyEnum.Big;
        }
        
		barrierAnimation.SetActiveRecursively(true);
        GameObject.Find("ForegroundPowerUP").GetComponent<UIFilledSprite>().color = Color.magenta;
        powerUpTween.GetComponent<TweenPosition>().from.x = 1;
        powerUpTween.GetComponent<TweenPosition>().to.x = 0;
        powerUpTween.GetComponent<TweenPosition>().duration = barrierTime;
        // Reset puts the tween back at its start, so a new power-up restarts the bar at x = 1 even
        // if the previous one was still draining.
        powerUpTween.GetComponent<TweenPosition>().Reset();
        powerUpTween.GetComponent<TweenPosition>().Play(true);
	}
	
	public void ActivateFreeze(int freezeTime)
	{
		// Activating freeze cancels any running cooldown. With freezeTime 3 at time 10, enemies
		// stay frozen until Update sees a time past 13.
		freezeIsInCooldown = false;
		frozenEnemies = true;
		freezeDelay = freezeTime;
		startingFreezeTime = Time.time+freezeDelay;
 		
        if(freezeTime == 2)
        {
            freezeAnimation.GetComponent<FreezeAnimation>().FreezeType = FreezeAnimation.MyEnum.Small;
        }
        
        if(freezeTime == 3)
        {
            freezeAnimation.GetComponent<FreezeAnimation>().FreezeType = FreezeAnimation.MyEnum.Medium;
        }
        
        if(freezeTime == 5)
        {
            freezeAnimation.GetComponent<FreezeAnimation>().FreezeType = FreezeAnimation.MyEnum.Big;
        }
		freezeAnimation.SetActiveRecursively(true);
        GameObject.Find("ForegroundPowerUP").GetComponent<UIFilledSprite>().color = Color.cyan;
        powerUpTween.GetComponent<TweenPosition>().from.x = 1;
        powerUpTween.GetComponent<TweenPosition>().to.x = 0;
        powerUpTween.GetComponent<TweenPosition>().duration = freezeTime;
        powerUpTween.GetComponent<TweenPosition>().Reset();
        powerUpTween.GetComponent<TweenPosition>().Play(true);
	}
	
	/// <summary>
	/// Clears the cooldown flag that Update sets when a freeze expires.
	/// </summary>
	void EndFreezeCooldown()
	{
	 	freezeIsInCooldown = false;
	}
	
	public void ActivateFrenzy(int frenzyTime)
	{
		frenzyIsActive = true;
		frenzyDelay = frenzyTime;
		// The extra 0.5 s keeps frenzyIsActive true half a second past the bar's duration; for
		// example, frenzyTime 4 at time 20 ends after 24.5.
		startingFrenzyTime = Time.time+frenzyDelay+0.5f;
 		
        if(frenzyTime == 3)
        {
            frenzyAnimation.GetComponent<FrenzyAnimation>().FrenzyType = FrenzyAnimation.MyEnum.Small;
        }
        
        if(frenzyTime == 4)
        {
            frenzyAnimation.GetComponent<FrenzyAnimation>().FrenzyType = FrenzyAnimation.MyEnum.Medium;
        }
        
        if(frenzyTime == 5)
        {
            frenzyAnimation.GetComponent<FrenzyAnimation>().FrenzyType = FrenzyAnimation.MyEnum.Big;
        }
	
		frenzyAnimation.SetActiveRecursively(true);
        GameObject.Find("ForegroundPowerUP").GetComponent<UIFilledSprite>().color = Color.yellow;
        powerUpTween.GetComponent<TweenPosition>().from.x = 1;
        powerUpTween.GetComponent<TweenPosition>().to.x = 0;
        powerUpTween.GetComponent<TweenPosition>().duration = frenzyTime;
        powerUpTween.GetComponent<TweenPosition>().Reset();
        powerUpTween.GetComponent<TweenPosition>().Play(true);
	}

	public void ActivateBlackHole(int blackHoleTime)
	{
        // This follows the same pattern as the barrier, with 4, 6 and 8 as the recognised
        // durations; other values keep the previous type.
        if(blackHoleTime == 4)
        {
            blackHoleAnimation.GetComponent<BlackHole>().BlackHoleType = BlackHole.MyEnum.Small;
        }
        
        if(blackHoleTime == 6)
        {
            blackHoleAnimation.GetComponent<BlackHole>().BlackHoleType = BlackHole.MyEnum.Medium;
        }
        
        if(blackHoleTime == 8)
        {
            blackHoleAnimation.GetComponent<BlackHole>().BlackHoleType = BlackHole.MyEnum.Big;
        }
 			
		blackHoleAnimation.SetActiveRecursively(true);
        GameObject.Find("ForegroundPowerUP").GetComponent<UIFilledSprite>().color = Color.gray;
        powerUpTween.GetComponent<TweenPosition>().from.x = 1;
        powerUpTween.GetComponent<TweenPosition>().to.x = 0;
        powerUpTween.GetComponent<TweenPosition>().duration = blackHoleTime;
        powerUpTween.GetComponent<TweenPosition>().Reset();
        powerUpTween.GetComponent<TweenPosition>().Play(true);
	}

	public void AddExtraLife(int lifeCount)
	{
	  gameMng.AddLives(lifeCount);
	}

//spawn un powerUP in base alla percentuale
	void SpawnPowerUP()
	{
		// The integer Range excludes its top, so num is 0..100. Purple, blue, yellow and gray each
		// get 20 of the 101 values and life gets 21, about 19.8% versus 20.8%.
		int num = Random.Range(0,101);
		if(num >= 0 && num < 20)
		{
			SpawnPurple();
		}
		if(num >= 20 && num < 40)
		{
			SpawnBlue();
		}
		if(num >=40 && num <60)
		{
			SpawnYellow();
		}
		
		if(num >=60 && num <80)
		{
			SpawnGray();
		}
		if(num >=80 && num <= 100)
		{
			SpawnLife();
		}
	}


//RAPPRESENTAZIONE DEI POWERUPS .
	void SpawnPurple()
	{
		int lvl;
		// A missing key reads as 0, so a power never upgraded never spawns, and levels above 3
		// spawn nothing either; the same holds for all five Spawn methods.
		lvl = PlayerPrefs.GetInt("BarrierLevel");
		
		if(lvl == 0)
		{
		    return;
		}
		
		if(lvl == 1)
		{
			PoolManager.Spawn("PowerUP_PurpleTriangle");
			return;
		}
			
		if(lvl == 2)
		{
			PoolManager.Spawn("PowerUP_PurpleSquare");
			return;
		}
		
		if(lvl == 3)
		{
			PoolManager.Spawn("PowerUP_PurplePentagon");
			return;
		}
	}
	
	void SpawnYellow()
	{
		int lvl;
		lvl = PlayerPrefs.GetInt("FrenzyLevel");
		
		if(lvl == 0)
		{
		    return;
		}
		
		if(lvl == 1)
		{
			PoolManager.Spawn("PowerUP_YellowTriangle");
			return;
		}
			
		if(lvl == 2)
		{
			PoolManager.Spawn("PowerUP_YellowSquare");
			return;
		}
		
		if(lvl == 3)
		{
			PoolManager.Spawn("PowerUP_YellowPentagon");
			return;
		}
	}
	
	void SpawnBlue()
	{
		int lvl;
		lvl = PlayerPrefs.GetInt("FreezeLevel");
		
		if(lvl == 0)
		{
		    return;
		}
		
		if(lvl == 1)
		{
			PoolManager.Spawn("PowerUP_BlueTriangle");
			return;
		}
			
		if(lvl == 2)
		{
			PoolManager.Spawn("PowerUP_BlueSquare");
			return;
		}
		
		if(lvl == 3)
		{
			PoolManager.Spawn("PowerUP_BluePentagon");
			return;
		}
	}
	
	void SpawnGray()
	{
		int lvl;
		lvl = PlayerPrefs.GetInt("BlackHoleLevel");
		
		if(lvl == 0)
		{
		    return;
		}
		if(lvl == 1)
		{
			PoolManager.Spawn("PowerUP_GrayTriangle");
			return;
		}
			
		if(lvl == 2)
		{
			PoolManager.Spawn("PowerUP_GraySquare");
			return;
		}
		
		if(lvl == 3)
		{
			PoolManager.Spawn("PowerUP_GrayPentagon");
			return;
		}
	}
	
	void SpawnLife()
	{
		int lvl;
		lvl = PlayerPrefs.GetInt("LifeLevel");
		
		if(lvl == 0)
		{
		    return;
		}
		if(lvl == 1)
		{
			PoolManager.Spawn("PowerUP_ExtraLife1");
			return;
		}
			
		if(lvl == 2)
		{
			PoolManager.Spawn("PowerUP_ExtraLife2");
			return;
		}
		
		if(lvl == 3)
		{
			PoolManager.Spawn("PowerUP_ExtraLife3");
			return;
		}
	}

	// Update is called once per frame
	void Update () {
		
		//QUANDO LO SPAWN E' FINITO SPAWNA UN POWER UP E RESETTA IL TIMER
		if(Time.time > startingTime && GameplayManager.isPlaying)
		{
			SpawnPowerUP();
			// The timer is reset only here, so while play is paused it is not reset, and an
			// overdue spawn fires on the first frame after GameplayManager.isPlaying turns true.
			startingTime = Time.time + delay;
		}
		// The bar mirrors the tween object's x position, so it falls from 1 to 0 as the active
		// power-up runs out.
		powerUpBar.GetComponent<UISlider>().sliderValue = powerUpTween.transform.position.x;


        // When the freeze expires, the enemies thaw and the cooldown starts, replaying
        // freezeCooldown's tween from its beginning.
        if (Time.time > startingFreezeTime && frozenEnemies)
        {
            frozenEnemies = false;
            freezeIsInCooldown = true;
			freezeCooldown.GetComponent<TweenPosition>().Reset();
            freezeCooldown.GetComponent<TweenPosition>().Play(true);
        }
        
        if (Time.time > startingFrenzyTime && frenzyIsActive)
        {
           frenzyIsActive = false;

        }
		
	
	}
}
