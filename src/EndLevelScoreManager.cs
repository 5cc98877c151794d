/*
 * Runs the end-of-level results screen. At start it reads the outcome and hit count from Gen and
 * the finish time from TimeManager, then works out a time band, a score, experience and coins.
 * Update then counts the labels up in order: time, hits, misses, score, experience, coins.
 * animationType holds that stage: -1 means nothing to animate, 1 to 6 are the stages, and -2 ends
 * the sequence. The score stage saves the running total and posts it to the platform leaderboard.
 * After coins, experience is granted and a rank-up panel may appear. A failed level shows a lose
 * panel instead and returns to the main menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class EndLevelScoreManager : MonoBehaviour 
{

	int playerTime;
	int playerScore;
	int targetsDown;
	int targetsMessed;

	int timeScore;
	int score;

	int expEarned=0;
	int coinsEarned=0;
	int animationType;

	bool disqualifyTrigger;

	[SerializeField]
	Text timeText;
	[SerializeField]
	Text hitText;
	[SerializeField]
	Text missedText;
	[SerializeField]
	Text scoreText;
	[SerializeField]
	Text TotalScoreText;
	[SerializeField]
	Text expText;
	[SerializeField]
	Text coinsText;

	[SerializeField]
	GameObject playerNewRankUI;
	[SerializeField]
	Image rankImage;
	[SerializeField]
	Image[] allRanksImage;
	[SerializeField]
	GameObject scoreUI;
	[SerializeField]
	GameObject LoseUI;
	[SerializeField]
	GameObject topGunLoseUI;

	[SerializeField]
	GameObject loadingScreen;

	public static EndLevelScoreManager instance;

	int totalScore;

	public int oldRank;
	public int newRank;

	[SerializeField]
	GameObject afterGameScoreManager;

	int animatedValue;

	// Use this for initialization
	
	void Awake()
	{
		instance=this;
		// Read before this level's score is added, so the score stage stores totalScore + score
		// exactly once. GetInt returns 0 when the key is absent.
		totalScore=PlayerPrefs.GetInt("TotalScore");
		// Captured before ShowLevelUpUI adds experience, so it holds the rank the level began
		// with.
		oldRank=PlayerDB.instance.GetPlayerRank();
	}


	void Start () 
	{

		print("gen.siccess " + Gen.success);
		disqualifyTrigger=false;
		expEarned=coinsEarned=0;
		// Staying at -1 stops Update from animating unless the level was won.
		animationType=-1;
		playerScore=Gen.score;
		targetsDown=Gen.TargetsDown;
		// Needs targetsDown, so it must run after the line above.
		MissedTargets();
		// Must run before GetLevelTargetsScroe, which switches on timeScore and also fills
		// expEarned; this call sets coinsEarned.
		timeScore=GetLevelTimeScore();
		GetLevelTargetsScroe();

	
		if(Gen.success)//victory
		{
			animationType=1;
			
		}


		// animationType stays -1 here, so Update reaches the disqualifyTrigger branch on the next
		// frame.
		if(Gen.success!=true && Gen.levelNumer !=1)
		{
			disqualifyTrigger=true;

		}

		// A failed level 1 skips the Update trigger and goes home directly after 3 seconds.
		if(Gen.success!=true && Gen.levelNumer==1)
		{
			scoreUI.SetActive(false);
			topGunLoseUI.SetActive(true);
			Invoke("HomeButtonClicked",3);
		}


	}
	
	void Update () 
	{
		// After the coins stage sets -2, AnimateText is still called every frame but matches no
		// case, so it does nothing.
		if(animationType!=-1)
		{
			AnimateText();
		}
		else if(disqualifyTrigger)
		{
			disqualifyTrigger=false;//Nothing will run this function again until we restart the level.
			StartCoroutine("PlayerDisqualify");
		}
		
	}

	IEnumerator PlayerDisqualify()
	{
		scoreUI.SetActive(false);
		LoseUI.SetActive(true);
		yield return new WaitForSeconds(3);
		HomeButtonClicked();
	}


	/// <summary>
	/// Sets targetsMessed to the level's fixed target count minus targetsDown; for example, level 2
	/// with 12 hits gives 4. A value of -1 means no miss count, and the label shows "- - -". For
	/// level 5 the "Hostage" key chooses the count. Any other key value, or any level number not
	/// listed, leaves targetsMessed at its previous value, 0 on a fresh component.
	/// </summary>
	void MissedTargets()
	{
		switch(Gen.levelNumer)
		{
		case 1:
			targetsMessed=-1;
			break;

		case 2:
			targetsMessed=16-targetsDown;
			break;

		case 3:
			targetsMessed=8-targetsDown;
			break;

		case 4:
			targetsMessed=7-targetsDown;
			break;

		case 5:
			if(PlayerPrefs.GetInt("Hostage")==1)
				targetsMessed=20-targetsDown;

			else if(PlayerPrefs.GetInt("Hostage")==2)
				targetsMessed=-1;
			break;

		case 6:
			targetsMessed=14-targetsDown;
			break;
		}
	}

	/// <summary>
	/// Each frame the current stage adds 2 to animatedValue and shows it with a leading "0". When
	/// the value reaches the stage target, it is reset to 0, the exact target is written, and the
	/// next stage begins. Example: targetsDown 7 counts 2, 4, 6, 8, then shows "07", because the
	/// step of 2 can overshoot an odd target.
	/// </summary>
	void AnimateText()
	{
		switch(animationType)
		{
		case 1:
			animatedValue+=2;
			timeText.text=animatedValue.ToString();
			// Counts up to endLevelTime, then replaces the count with minutes:seconds. Seconds
			// below 10 are padded, so 2 minutes 5 seconds shows "2:05".
			if(animatedValue >= TimeManager.instance.endLevelTime)
			{
				animatedValue=0;
				if(TimeManager.instance.endLevelTimeSnds<10)
				{
					timeText.text=TimeManager.instance.endLevelTimeMin.ToString()+":0"+TimeManager.instance.endLevelTimeSnds.ToString();
				animationType=2;	
				}
				if(TimeManager.instance.endLevelTimeSnds>=10)
				{
					timeText.text=TimeManager.instance.endLevelTimeMin.ToString()+":"+TimeManager.instance.endLevelTimeSnds.ToString();
					animationType=2;
				}

			}
			break;

		case 2:
			animatedValue+=2;
			hitText.text="0"+animatedValue.ToString();
			if(animatedValue >= targetsDown)
			{
				animatedValue=0;
				animationType=3;
				hitText.text="0"+targetsDown.ToString();
			}
			break;

		case 3:
			// The -1 sentinel from MissedTargets skips counting.
			if(targetsMessed == -1)
			{
				missedText.text="- - -";
				animationType=4;
			}
			else
			{
			animatedValue+=2;
			missedText.text="0"+animatedValue.ToString();
			if(animatedValue >= targetsMessed)
			{
				animatedValue=0;
				animationType=4;
				missedText.text="0"+targetsMessed.ToString();
			}
			}
			break;

		case 4:
			animatedValue+=2;
			scoreText.text="0"+animatedValue.ToString();
			if(animatedValue >= score)
			{
				animatedValue=0;
				scoreText.text="0"+score.ToString();
				animationType=5;
				PlayerPrefs.SetInt("TotalScore",totalScore + score);
				TotalScoreText.text=PlayerPrefs.GetInt("TotalScore").ToString();
				// On platforms other than these two, the total is saved but not posted.
				switch(IntegrationManager.instance.platform)
				{
    
				case IntegrationManager.Platform.Android_Google_Play:
					if(GooglePlayServicesManager.instance)
					{
						GooglePlayServicesManager.instance.PostLeaderBoardScore(PlayerPrefs.GetInt("TotalScore"));
					}
					break;
				case IntegrationManager.Platform.IOS:

					if(GameCenterManager.instance)
					{
						GameCenterManager.instance.ReportScore(PlayerPrefs.GetInt("TotalScore"));
					}
					break;
				}
			}
			break;

		case 5:
			animatedValue+=2;
			expText.text="0"+animatedValue.ToString();
			if(animatedValue >= expEarned)
			{
				animatedValue=0;
				expText.text="0"+expEarned.ToString();
				animationType=6;
			}
			break;

		case 6:
			animatedValue+=2;
			coinsText.text="0"+animatedValue.ToString();
			if(animatedValue >= coinsEarned)
			{
				animatedValue=0;
				coinsText.text="0"+coinsEarned.ToString();
				// Coins are stored once the count finishes. -2 then halts the stages, and the rank
				// check waits one second.
				PlayerDB.instance.SetPlayerCoins(coinsEarned);
				animationType=-2;
				Invoke("ShowLevelUpUI",1f);
			}
			break;
		}
	}


	/// <summary>
	/// Compares the rank before and after adding expEarned. A rank of -1 is never shown. The new
	/// rank indexes allRanksImage, so that array needs an entry at every reachable rank.
	/// HideLevelUpUI, and with it the achievement unlock, is only scheduled when the rank changed.
	/// </summary>
	void ShowLevelUpUI()
	{
		int rankBefore=PlayerDB.instance.GetPlayerRank();
		PlayerDB.instance.AddEXPToPlayer(expEarned);
		newRank=PlayerDB.instance.GetPlayerRank();
		afterGameScoreManager.SetActive(true);

		if(rankBefore!= PlayerDB.instance.GetPlayerRank() && PlayerDB.instance.GetPlayerRank()!=-1)
		{
			playerNewRankUI.SetActive(true);
			scoreUI.SetActive(false);
			rankImage.sprite=allRanksImage[PlayerDB.instance.GetPlayerRank()].sprite;
			Invoke("HideLevelUpUI",6.5f);
		}
	}

	void HideLevelUpUI()
	{
		playerNewRankUI.SetActive(false);
		scoreUI.SetActive(true);

		switch(IntegrationManager.instance.platform)
		{
		case IntegrationManager.Platform.IOS:
			IOS_PlatformSelected();
			break;

		case IntegrationManager.Platform.Android_Google_Play:
			Android_PlatformSelected();
			break;
		}
	}

	/// <summary>
	/// Only newRank 2 to 10 unlocks an achievement; any other rank does nothing.
	/// </summary>
	void IOS_PlatformSelected()
	{
		if(GameCenterManager.instance)
		{
			switch(newRank)
			{
			case 2:
				GameCenterManager.instance.UnockAchievements("ACHIEVEMENT_ID_RANK_2");
				break;
			case 3:
				GameCenterManager.instance.UnockAchievements("ACHIEVEMENT_ID_RANK_3");
				break;
			case 4:
				GameCenterManager.instance.UnockAchievements("ACHIEVEMENT_ID_RANK_4");
				break;
			case 5:
				GameCenterManager.instance.UnockAchievements("ACHIEVEMENT_ID_RANK_5");
				break;
			case 6:
				GameCenterManager.instance.UnockAchievements("ACHIEVEMENT_ID_RANK_6");
				break;
			case 7:
				GameCenterManager.instance.UnockAchievements("ACHIEVEMENT_ID_RANK_7");
				break;
			case 8:
				GameCenterManager.instance.UnockAchievements("ACHIEVEMENT_ID_RANK_8");
				break;
			case 9:
				GameCenterManager.instance.UnockAchievements("ACHIEVEMENT_ID_RANK_9");
				break;
			case 10:
				GameCenterManager.instance.UnockAchievements("ACHIEVEMENT_ID_RANK_10");
				break;
			}
		}

	}

	void Android_PlatformSelected()
	{
		if(GooglePlayServicesManager.instance)
				{
					switch(newRank)
					{
					case 2:
						GooglePlayServicesManager.instance.UnlockAchievement("ACHIEVEMENT_ID_RANK_2");
						break;
					case 3:
						GooglePlayServicesManager.instance.UnlockAchievement("ACHIEVEMENT_ID_RANK_3");
						break;
					case 4:
						GooglePlayServicesManager.instance.UnlockAchievement("ACHIEVEMENT_ID_RANK_4");
						break;
					case 5:
						GooglePlayServicesManager.instance.UnlockAchievement("ACHIEVEMENT_ID_RANK_5");
						break;
					case 6:
						GooglePlayServicesManager.instance.UnlockAchievement("ACHIEVEMENT_ID_RANK_6");
						break;
					case 7:
						GooglePlayServicesManager.instance.UnlockAchievement("ACHIEVEMENT_ID_RANK_7");
						break;
					case 8:
						GooglePlayServicesManager.instance.UnlockAchievement("ACHIEVEMENT_ID_RANK_8");
						break;
					case 9:
						GooglePlayServicesManager.instance.UnlockAchievement("ACHIEVEMENT_ID_RANK_9");
						break;
					case 10:
						GooglePlayServicesManager.instance.UnlockAchievement("ACHIEVEMENT_ID_RANK_10");
						break;
					}
				}
	}

	/// <summary>
	/// Maps endLevelTime to a band: up to 90 gives 100, above 90 up to 120 gives 70, above 120 up
	/// to 150 gives 50, and above 150 gives 20. A negative time returns 0. Coins are 100 in every
	/// band; for example, 135 gives 50 and 100 coins.
	/// </summary>
	int GetLevelTimeScore()
	{
		int levelTimeScore=0;

		if(TimeManager.instance.endLevelTime >= 0 && TimeManager.instance.endLevelTime <= 90)
		{
			levelTimeScore=100;
			coinsEarned=100;
		}

		else if(TimeManager.instance.endLevelTime > 90 && TimeManager.instance.endLevelTime <= 120)
		{
			levelTimeScore=70;
			coinsEarned=100;

		}

		else if(TimeManager.instance.endLevelTime > 120 && TimeManager.instance.endLevelTime <= 150)
		{
			levelTimeScore=50;
			coinsEarned=100;

		}

		else if(TimeManager.instance.endLevelTime >150) 
		{
			levelTimeScore=20;
			coinsEarned=100;

		}

		return levelTimeScore;
	}


	/// <summary>
	/// Picks the score and experience from the time band. Normally the score is a per-target
	/// multiplier of 10, 7, 5 or 2, with experience of 80, 60, 40 or 30. Level 5 with "Hostage" set
	/// to 2 uses flat scores of 150, 100, 60 or 30 instead. Example: band 70 with 12 hits gives 84
	/// points and 60 experience. A timeScore of 0 leaves both at 0.
	/// </summary>
	void GetLevelTargetsScroe()
	{
		switch(timeScore)
		{

		case 100://Class A
			if(PlayerPrefs.GetInt("Hostage")==2 && Gen.levelNumer==5)//pushing the car
			{
				score=150;
				expEarned=25;
			}
			else
			{
			score=targetsDown*10;
			expEarned=80;
			}
			break;

		case 70://Class B
			if(PlayerPrefs.GetInt("Hostage")==2 && Gen.levelNumer==5)//pushing the car
			{
				score=100;
				expEarned=20;
			}
			else
			{
			score=targetsDown*7;
			expEarned=60;
			}
			break;

		case 50://Class C
			if(PlayerPrefs.GetInt("Hostage")==2 && Gen.levelNumer==5)//pushing the car
			{
				score=60;
				expEarned=15;
			}
			else
			{
			score=targetsDown*5;
			expEarned=40;
			}
			break;

		case 20://Class D
			if(PlayerPrefs.GetInt("Hostage")==2 && Gen.levelNumer==5)//pushing the car
			{
				score=30;
				expEarned=10;
			}
			else
			{
			score=targetsDown*2;
			expEarned=30;
			}
			break;
		}

	}


	/// <summary>
	/// backFromLevel is set before the scene load so the flag is in place when the main menu loads.
	/// </summary>
	public void HomeButtonClicked()
	{
		loadingScreen.SetActive(true);
		PlayerDB.instance.backFromLevel=true;
		Application.LoadLevel("Main Menu");
	}

	/// <summary>
	/// Opens the leaderboard for the current platform, but only if that platform's manager instance
	/// exists.
	/// </summary>
	public void ShowLeaderBoardButtonClicked()
	{
		switch(IntegrationManager.instance.platform)
		{

		case IntegrationManager.Platform.Android_Google_Play :
			if(GooglePlayServicesManager.instance)
			{
				GooglePlayServicesManager.instance.OnShowLeaderBoard();
			}
			break;

		case IntegrationManager.Platform.IOS:
			if(GameCenterManager.instance)
			{
				GameCenterManager.instance.ShowLeaderboardButtonClcked();
			}
			break;
		}


	}

	public void ShowAchivmentClicked()
	{
		switch(IntegrationManager.instance.platform)
		{
		case IntegrationManager.Platform.Android_Google_Play :
			if(GooglePlayServicesManager.instance)
			{
				GooglePlayServicesManager.instance.ShowAchievements();
			}
			break;

		case IntegrationManager.Platform.IOS:
			if(GameCenterManager.instance)
			{
				GameCenterManager.instance.ShowAllAchievements();
			}
			break;
		}
	}


	/// <summary>
	/// Reloads the scene matching Gen.levelNumer; any number outside 1 to 6 does nothing.
	/// </summary>
	public void RestartButtonClicked()
	{
		switch(Gen.levelNumer)
		{

		case 1:
			Application.LoadLevel("Top Gun");
			break;

		case 2:
			Application.LoadLevel("Gun Gantlet");
			break;

		case 3:
			Application.LoadLevel("Desert Street Shoot");
			break;

		case 4:
			Application.LoadLevel("AirBus");				
			break;

		case 5:
			Application.LoadLevel("Hostage");
			break;

		case 6:
			Application.LoadLevel("IronMan");
			break;
		}

	}


}
