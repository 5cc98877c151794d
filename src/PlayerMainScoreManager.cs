/*
 * Computes and shows one player's level result. Once other code sets levelEnded, Update runs
 * CalculatePlayerScore a single time, guarded by onceUpdate. The time band from
 * TimeManager.endLevelTime picks a per-target multiplier for the shooting score. The miss count is
 * animated upward by a repeating invoke until it reaches the level total.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMainScoreManager : MonoBehaviour 
{
	int playerOneLevelTimeScore;
	int playerOneLevelShootingScore;
	int missedTargets;

	/// <summary>
	/// Public so other code can count hits during the level.
	/// </summary>
	public int playerOneLevelShootedTargets;

	[SerializeField]
	Text timeText;
	[SerializeField]
	Text hitText;
	[SerializeField]
	Text missedText;
	[SerializeField]
	Text scoreText;

	public static PlayerMainScoreManager instance;

	public bool levelEnded;

	bool onceUpdate=true;

	void Awake()
	{
		instance=this;
	}

	int animatedValue;

	void Start () 
	{
		playerOneLevelTimeScore=0;
	}
	

	void Update () 
	{

		// Clearing onceUpdate makes the calculation and the start of the animation happen only
		// once, even though levelEnded stays true.
		if(levelEnded && onceUpdate)
		{
			CalculatePlayerScore();
			onceUpdate=false;
		}
	}

	void CalculatePlayerScore()//for all level
	{
			// Must run before GetLevelTargetsScroe, which switches on playerOneLevelTimeScore.
			playerOneLevelTimeScore=GetLevelTimeScore();
			GetLevelTargetsScroe();
			timeText.text=TimeManager.instance.endLevelTimeString;
			hitText.text=playerOneLevelShootedTargets.ToString();
			scoreText.text=playerOneLevelShootingScore.ToString();
			// Levels 1 and 4 show "ZERO" without animating. The other levels compute misses as a
			// fixed total minus hits; for example, level 5 with 17 hits gives 3.
			switch(Gen.levelNumer)
			{
			case 1: missedText.text="ZERO"; break;
		
		case 2:
			missedTargets=16-playerOneLevelShootedTargets;
			InvokeRepeating("AnimateText",0f,0.005f);
			break;

		case 3:
			missedTargets=100-playerOneLevelShootedTargets;
			InvokeRepeating("AnimateText",0f,0.005f);
			break;

		case 4: missedText.text="ZERO"; break;

		case 5:
			missedTargets=20-playerOneLevelShootedTargets;
			InvokeRepeating("AnimateText",0f,0.005f);
			break;

		case 6:
			missedTargets=14-playerOneLevelShootedTargets;
			InvokeRepeating("AnimateText",0f,0.005f);
			break;
		}
	}

	/// <summary>
	/// Cancels its own repeating invoke once the target is reached. A count of 0 or less finishes
	/// on the first call.
	/// </summary>
	void AnimateText()
	{
		animatedValue+=2;
		 missedText.text="0"+animatedValue.ToString();
		if(animatedValue >=missedTargets)
		{
			missedText.text="0"+missedTargets.ToString();
			animatedValue=0;
			CancelInvoke("AnimateText");
		}
	}

	/// <summary>
	/// Every level from 1 to 6 uses the same bands: up to 150 gives 100, above 150 up to 160 gives
	/// 70, above 160 up to 190 gives 50, and above 190 gives 20. Any other level number, or a
	/// negative time, returns 0.
	/// </summary>
	int GetLevelTimeScore()
	{
		int levelTimeScore=0;
		switch(Gen.levelNumer)
		{
		case 1:
		if(TimeManager.instance.endLevelTime >= 0 && TimeManager.instance.endLevelTime <= 150)
			levelTimeScore=100;

		else if(TimeManager.instance.endLevelTime >150 && TimeManager.instance.endLevelTime <= 160)
			levelTimeScore=70;

		else if(TimeManager.instance.endLevelTime >160 && TimeManager.instance.endLevelTime <= 190)
			levelTimeScore=50;

		else if(TimeManager.instance.endLevelTime >190) 
			levelTimeScore=20;
			break;
		
		case 2:
			if(TimeManager.instance.endLevelTime >= 0 && TimeManager.instance.endLevelTime <= 150)
				levelTimeScore=100;
			
			else if(TimeManager.instance.endLevelTime >150 && TimeManager.instance.endLevelTime <= 160)
				levelTimeScore=70;
			
			else if(TimeManager.instance.endLevelTime >160 && TimeManager.instance.endLevelTime <= 190)
				levelTimeScore=50;
			
			else if(TimeManager.instance.endLevelTime >190) 
				levelTimeScore=20;
			break;
			
		case 3:
			if(TimeManager.instance.endLevelTime >= 0 && TimeManager.instance.endLevelTime <= 150)
				levelTimeScore=100;
			
			else if(TimeManager.instance.endLevelTime >150 && TimeManager.instance.endLevelTime <= 160)
				levelTimeScore=70;
			
			else if(TimeManager.instance.endLevelTime >160 && TimeManager.instance.endLevelTime <= 190)
				levelTimeScore=50;
			
			else if(TimeManager.instance.endLevelTime >190) 
				levelTimeScore=20;
			break;
			
		case 4:
			if(TimeManager.instance.endLevelTime >= 0 && TimeManager.instance.endLevelTime <= 150)
				levelTimeScore=100;
			
			else if(TimeManager.instance.endLevelTime >150 && TimeManager.instance.endLevelTime <= 160)
				levelTimeScore=70;
			
			else if(TimeManager.instance.endLevelTime >160 && TimeManager.instance.endLevelTime <= 190)
				levelTimeScore=50;
			
			else if(TimeManager.instance.endLevelTime >190) 
				levelTimeScore=20;
			break;
			
		case 5:
			if(TimeManager.instance.endLevelTime >= 0 && TimeManager.instance.endLevelTime <= 150)
				levelTimeScore=100;
			
			else if(TimeManager.instance.endLevelTime >150 && TimeManager.instance.endLevelTime <= 160)
				levelTimeScore=70;
			
			else if(TimeManager.instance.endLevelTime >160 && TimeManager.instance.endLevelTime <= 190)
				levelTimeScore=50;
			
			else if(TimeManager.instance.endLevelTime >190) 
				levelTimeScore=20;
			break;
			
		case 6:
			if(TimeManager.instance.endLevelTime >= 0 && TimeManager.instance.endLevelTime <= 150)
				levelTimeScore=100;
			
			else if(TimeManager.instance.endLevelTime >150 && TimeManager.instance.endLevelTime <= 160)
				levelTimeScore=70;
			
			else if(TimeManager.instance.endLevelTime >160 && TimeManager.instance.endLevelTime <= 190)
				levelTimeScore=50;
			
			else if(TimeManager.instance.endLevelTime >190) 
				levelTimeScore=20;
			break;
		}

		return levelTimeScore;
	}


	/// <summary>
	/// Multiplies hits by 10, 7, 5 or 2 according to the band. For example, 160 seconds and 9 hits
	/// gives band 70 and 63 points. A band of 0 leaves the previous score unchanged.
	/// </summary>
	void GetLevelTargetsScroe()
	{
		switch(playerOneLevelTimeScore)
		{

		case 100://ClassA
			playerOneLevelShootingScore=playerOneLevelShootedTargets*10;
						break;

		case 70://ClassB
			playerOneLevelShootingScore=playerOneLevelShootedTargets*7;
						break;

		case 50://ClassC
						playerOneLevelShootingScore=playerOneLevelShootedTargets*5;
			break;

		case 20://ClassD
						playerOneLevelShootingScore=playerOneLevelShootedTargets*2;
			break;
		}

	}
}
