/*
 * Tracks weapon hit counts and level progress. Each Increase*Counter method checks the gun held in
 * PlayerWeapons; a wrong gun, or on level 1 skipping a stage, sets Gen.success false and ends the
 * game. Level 1 runs 3 M16 hits, then 2 ShotGun hits, then 6 Gun hits, each moving the judge and
 * waypoints on. Update watches the hostage and ironman counters. EndTheGame copies results into
 * Gen before loading Score System or handing off to the last target.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour 
{

	

	public GameObject cam;
	public GameObject []neededObj;
	public GameObject thirdSoldier;
	[SerializeField]
	private Transform hostageNewPlayerPosition;
	[SerializeField]
	private Transform []ironmanNewPlayerPosition;
	private int ironmanIndex;
	private bool onceM16Controller;

	int m16Counter;
	int shootGunCounter;
	
	public int gunCounter; 
	
	public int hostageTargetsCounter ;

	public int ironmanTargetsCounter;
	public int playerScore;
	public int playerTargetsDown;
	public int enemyScore;
	
	public TargetManager lastTargetmanager;
	public bool red;
	public static ScoreManager instnce;
	// Use this for initialization
	private void Start()
	{
		Gen.score=0;
	}
	private void Awake()
	{
		instnce=this;
		// The hostage counter starts at 21 and the ironman counter at 6; Update acts at hostage
		// values 11 and 0 and ironman value 1.
		hostageTargetsCounter=21;
		ironmanTargetsCounter=6;
		ironmanIndex=0;
		onceM16Controller=true;
	}
	// Update is called once per frame
	private void Update () 
	{

		// On level 5 the decrement moves the counter off 11, so the waypoint shows once. The
		// playerScore of 20 arm has no level check.
		if((Gen.levelNumer==5&&hostageTargetsCounter==11)||playerScore==20)
		{
			hostageTargetsCounter--;
			WayPointsManager.instance.ShowNextWayPoint();
		}
		else if(Gen.levelNumer==5 && hostageTargetsCounter==0)
		{
			// Moving to -1 keeps this branch from scheduling the soldier again.
			hostageTargetsCounter--;
			Invoke("ShowThirdSoldier",1.0f);
		}
		if(Gen.levelNumer==6 && ironmanTargetsCounter==1)
		{
			ironmanTargetsCounter--;
			// The first time the ironman counter reaches 1, this only clears the flag.
			if(onceM16Controller)
			{
				onceM16Controller=false;
			}
			else
			{
				print(" Send Cam Message ");
			}
		}
	}


	public void IncreaseM16Counter()
	{
		if(PlayerWeapons.instance.gunType!=PlayerWeapons.GunType.M16)
		{
			Gen.success=false;
			Invoke("EndTheGame",1.0f);
			return;
		}
		 m16Counter++;
		IncreasePlayerScore();
		if(m16Counter==3)
		{
			if(PlayerJudgeController.instace)
			{
				PlayerJudgeController.instace.RetargetMeToPos2();
			}
			switch(Gen.levelNumer)
			{
			case 1:
				WayPointsManager.instance.ShowNextWayPoint();
				break;
			}
		}
	}
	public void IncreaseShootGunCounter()
	{
		if(PlayerWeapons.instance.gunType!=PlayerWeapons.GunType.ShotGun)
		{
			print("IncreaseShootGunCounter");
			Gen.success=false;
			Invoke("EndTheGame",1.0f);
			return;
		}
		// On level 1, ShotGun hits count only after 3 M16 hits.
		if(Gen.levelNumer==1 && m16Counter<3)
		{
			Gen.success=false;
			Invoke("EndTheGame",1.0f);
			return;
		}
		 
		shootGunCounter++;
		IncreasePlayerScore();
		if(shootGunCounter==2 && Gen.levelNumer==1)
		{
			if(PlayerJudgeController.instace)
			{
				PlayerJudgeController.instace.RetargetMeToPos3();
			}
			else
			{
				print("Null Refrence Exception");
			}
			switch(Gen.levelNumer)
			{
			case 1:
			case 2:
				 
				WayPointsManager.instance.ShowNextWayPoint();
				
				Invoke("ShowThirdSoldier",1.0f);
				break;
			}
			
		}
	}
	public void IncreaseGunCounter()
	{
		if(PlayerWeapons.instance.gunType!=PlayerWeapons.GunType.Gun)
		{
			Invoke("EndTheGame",1.0f);
			Gen.success=false;
			return;
		}
		// On level 1, Gun hits count only after 2 ShotGun hits. Here the game ends at once,
		// without the 1 s delay.
		if(Gen.levelNumer==1 && shootGunCounter<2)
		{
			Gen.success=false;
			EndTheGame();
			return;
		}
		gunCounter++;
		IncreasePlayerScore();
		print("gunCounter  "+gunCounter);
		if(gunCounter==6)
		{
			switch(Gen.levelNumer)
			{
			case 1:
				WayPointsManager.instance.ShowNextWayPoint();
				Invoke("ShowThirdSoldier",1.0f);
				break;
			}
			if(PlayerJudgeController.instace)
			{
				PlayerJudgeController.instace.RetargetMeToPos4();
			}
			else
			{
				print("Null Refence Exciption");
			}
		}
	}
	/// <summary>
	/// Counts the hit in Gen.shootedTargets; playerScore is not changed.
	/// </summary>
	private void IncreasePlayerScore()
	{
		Gen.shootedTargets++;
	}
	public void EndTheGame()
	{
		TimeManager.instance.StopTimer();
		Gen.score=playerScore;
		Gen.levelTimeElapsed=TimeManager.instance.endLevelTime;
		Gen.TargetsDown=playerTargetsDown;
		// Level 1 hands the ending to lastTargetmanager.EndLevel, and nothing loads if it is
		// unset.
		if(Gen.levelNumer==1)
		{
			if(lastTargetmanager)
			{
				lastTargetmanager.EndLevel();
			}
		}
		else
		{
			Application.LoadLevel("Score System");
		}
	}
	/// <summary>
	/// Called by name through Invoke.
	/// </summary>
	void ShowThirdSoldier()
	{
		HideNeededObj();
		thirdSoldier.SetActive(true);
	}
	private void HideNeededObj()
	{
		for(int i=0;i<neededObj.Length;i++)
		{
			print("HideNeededObj");
			neededObj[i].SetActive(false);
		}
		
	}
	public void ShowNeededObj()
	{
		for(int i=0;i<neededObj.Length;i++)
		{
			neededObj[i].SetActive(true);

		}
	}
}
