using UnityEngine;
using UnityEngine.UI;

public class PlayerMainScoreManager : MonoBehaviour 
{
	int playerOneLevelTime;
	int playerOneLevelShootingScore;
	int localScore;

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

	int tScore;

	void Start () 
	{
		playerOneLevelTime=0;
	}
	

	void Update () 
	{

		if(levelEnded && onceUpdate)
		{
			CalculatePlayerScore();
			onceUpdate=false;
		}
	}

	void CalculatePlayerScore()//for all level
	{
			int tMissed=0;
			playerOneLevelTime=GetLevelTimeScore();
			GetLevelTargetsScroe();
			timeText.text=TimeManager.instance.endLevelTimeString;
			hitText.text=playerOneLevelShootedTargets.ToString();
			scoreText.text=playerOneLevelShootingScore.ToString();
			switch(Gen.levelNumer)
			{
			case 1: missedText.text="ZERO"; break;
		
		case 2:
			tMissed=16-playerOneLevelShootedTargets;
			localScore=tMissed;
			InvokeRepeating("AnimateText",0f,0.005f);
			break;

		case 3:
			tMissed=100-playerOneLevelShootedTargets;
			localScore=tMissed;
			InvokeRepeating("AnimateText",0f,0.005f);
			break;

		case 4: missedText.text="ZERO"; break;

		case 5:
			tMissed=20-playerOneLevelShootedTargets;
			localScore=tMissed;
			InvokeRepeating("AnimateText",0f,0.005f);
			break;

		case 6:
			tMissed=14-playerOneLevelShootedTargets;
			localScore=tMissed;
			InvokeRepeating("AnimateText",0f,0.005f);
			break;
		}
	}

	void AnimateText()
	{
		tScore+=2;
		 missedText.text="0"+tScore.ToString();
		if(tScore >=localScore)
		{
			missedText.text="0"+localScore.ToString();
			tScore=0;
			CancelInvoke("AnimateText");
		}
	}

	int GetLevelTimeScore()
	{
		int tScor=0;
		switch(Gen.levelNumer)
		{
		case 1:
		if(TimeManager.instance.endLevelTime >= 0 && TimeManager.instance.endLevelTime <= 150)
			tScor=100;

		else if(TimeManager.instance.endLevelTime >150 && TimeManager.instance.endLevelTime <= 160)
			tScor=70;

		else if(TimeManager.instance.endLevelTime >160 && TimeManager.instance.endLevelTime <= 190)
			tScor=50;

		else if(TimeManager.instance.endLevelTime >190) 
			tScor=20;
			break;
		
		case 2:
			if(TimeManager.instance.endLevelTime >= 0 && TimeManager.instance.endLevelTime <= 150)
				tScor=100;
			
			else if(TimeManager.instance.endLevelTime >150 && TimeManager.instance.endLevelTime <= 160)
				tScor=70;
			
			else if(TimeManager.instance.endLevelTime >160 && TimeManager.instance.endLevelTime <= 190)
				tScor=50;
			
			else if(TimeManager.instance.endLevelTime >190) 
				tScor=20;
			break;
			
		case 3:
			if(TimeManager.instance.endLevelTime >= 0 && TimeManager.instance.endLevelTime <= 150)
				tScor=100;
			
			else if(TimeManager.instance.endLevelTime >150 && TimeManager.instance.endLevelTime <= 160)
				tScor=70;
			
			else if(TimeManager.instance.endLevelTime >160 && TimeManager.instance.endLevelTime <= 190)
				tScor=50;
			
			else if(TimeManager.instance.endLevelTime >190) 
				tScor=20;
			break;
			
		case 4:
			if(TimeManager.instance.endLevelTime >= 0 && TimeManager.instance.endLevelTime <= 150)
				tScor=100;
			
			else if(TimeManager.instance.endLevelTime >150 && TimeManager.instance.endLevelTime <= 160)
				tScor=70;
			
			else if(TimeManager.instance.endLevelTime >160 && TimeManager.instance.endLevelTime <= 190)
				tScor=50;
			
			else if(TimeManager.instance.endLevelTime >190) 
				tScor=20;
			break;
			
		case 5:
			if(TimeManager.instance.endLevelTime >= 0 && TimeManager.instance.endLevelTime <= 150)
				tScor=100;
			
			else if(TimeManager.instance.endLevelTime >150 && TimeManager.instance.endLevelTime <= 160)
				tScor=70;
			
			else if(TimeManager.instance.endLevelTime >160 && TimeManager.instance.endLevelTime <= 190)
				tScor=50;
			
			else if(TimeManager.instance.endLevelTime >190) 
				tScor=20;
			break;
			
		case 6:
			if(TimeManager.instance.endLevelTime >= 0 && TimeManager.instance.endLevelTime <= 150)
				tScor=100;
			
			else if(TimeManager.instance.endLevelTime >150 && TimeManager.instance.endLevelTime <= 160)
				tScor=70;
			
			else if(TimeManager.instance.endLevelTime >160 && TimeManager.instance.endLevelTime <= 190)
				tScor=50;
			
			else if(TimeManager.instance.endLevelTime >190) 
				tScor=20;
			break;
		}

		return tScor;
	}


	void GetLevelTargetsScroe()
	{
		switch(playerOneLevelTime)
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
