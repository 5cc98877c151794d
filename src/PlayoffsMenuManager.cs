/*
 * Drives the playoffs bracket screen shown between Top Gun rounds. Gen.PlayOffsOpenCounter counts
 * how many times the screen has opened and selects the stage. Start increments it, fills the
 * bracket flags in PrepareMenu, then picks the opponent in IniztilizeTopGun. Until the game is
 * over or the third opening, a 15 second timer and the next button both load Top Gun. After that,
 * the button goes to the main menu or stores results for the Score System scene. The static
 * instance lets coin objects play the coin sound and refresh the label.
 */
using UnityEngine;

public class PlayoffsMenuManager : MonoBehaviour 
{

	public GameObject cupObj;
	public GameObject coinsBox;
	public Texture[]flags;
	public UILabel coinsLable;
	public UITexture winnerUITexure;
	public UITexture empty1;
	public UITexture empty2;
	/// <summary>
	/// Flag index of the random rival, set by PrepareMenu and read by IniztilizeTopGun on the
	/// second opening. Integer Random.Range excludes its top, so the value is 1 or 2, or 3 or 4.
	/// </summary>
	private int rand;
	public AudioClip coinsSound;
	private AudioSource audioSource;
	public static PlayoffsMenuManager instance;
	public Material enemyFlag;
	public Texture[]enemyFlagsTextures; 
	[SerializeField]
	private GameObject loadingScreen;
	public GameObject playerVSPlayerGrp; 
	private void Awake()
	{
		instance=this;
	}
	private void Start () 
	{ 
		// Auto-advance after 15 s. StartTopGun drops it once the game is over or from the third
		// opening on.
		Invoke("StartTopGun",15f);
		audioSource=GetComponent<AudioSource>();
		// Incremented before PrepareMenu and IniztilizeTopGun run, so the first opening is seen as
		// 1.
		Gen.PlayOffsOpenCounter++;
		if(Gen.gameOver&&coinsBox)
		{
			coinsBox.SetActive(true);
		}
		UpdateMyCoins();
		// PrepareMenu must come first, because on the second opening it sets rand, which
		// IniztilizeTopGun then turns into Gen.enemy.
		PrepareMenu();
		IniztilizeTopGun();
	}
	private void StartTopGun()
	{
		if(Gen.gameOver||Gen.PlayOffsOpenCounter>=3)
			return;
		Application.LoadLevel("Top Gun");
	}
	private void Update () 
	{
		
	}
	public void NextButtonClicked()
	{
		// The loading screen is shown on every path before the scene change.
		loadingScreen.SetActive(true);	
		if(Gen.gameOver)
		{
			Application.LoadLevel("Main Menu");
		}
		else if(Gen.PlayOffsOpenCounter>=3)
		{
		
			// On the third opening, the score, elapsed time and targets are copied into Gen as
			// EndTheGame does, but success is set to true.
			TimeManager.instance.StopTimer();
			Gen.score=ScoreManager.instnce.playerScore;
			Gen.levelTimeElapsed=TimeManager.instance.endLevelTime;
			Gen.TargetsDown=ScoreManager.instnce.playerTargetsDown;
			Gen.success=true;
			Application.LoadLevel("Score System");
		}

		else
		{
			playerVSPlayerGrp.SetActive(true);
			audioSource.Stop();
			Application.LoadLevel("Top Gun");
		}
	}
	/// <summary>
	/// On the second opening the rival comes from rand: flag 1 gives enemy 1, 2 gives 3, 3 gives 4
	/// and 4 gives 2. Otherwise Gen.Country fixes the enemy as pairs 1/3, 2/4 and 5/6.
	/// enemyFlagsTextures is indexed enemy minus 1, so enemy 1 uses element 0.
	/// </summary>
	private void IniztilizeTopGun()
	{
		if(Gen.PlayOffsOpenCounter==2)
		{
			switch(rand)
			{
			case 1 :
					Gen.enemy=1;
				break;
			case 2 :
				Gen.enemy=3;
				break;
			case 3 :
				Gen.enemy=4;
				break;
			case 4 :
				Gen.enemy=2;
				break;
			}		
			enemyFlag.mainTexture=enemyFlagsTextures[Gen.enemy-1];
			return;
		}
		switch(Gen.Country)
		{
		case 1 :
			Gen.enemy=3;
			break;
		case 2 :
			Gen.enemy=4;
			break;
		case 3 :
			Gen.enemy=1;
			break;
		case 4 :
			Gen.enemy=2;
			break;
		case 5:
			Gen.enemy=6;
			break;
		case 6:
			Gen.enemy=5;
			break;
		}
		enemyFlag.mainTexture=enemyFlagsTextures[Gen.enemy-1];
	}
	/// <summary>
	/// Flags 1 and 2 fill the empty1 side of the bracket and flags 3 and 4 the empty2 side. The
	/// player's flag goes on its own side, facing a rival on the other side.
	/// </summary>
	private void PrepareMenu()
	{
		if(Gen.gameOver)
		{
			switch(Gen.Country)
			{
			case 1 :
				empty1.mainTexture=flags[2];
				winnerUITexure.mainTexture=flags[2];
				empty2.mainTexture=flags[Random.Range(3,5)];
				break;
			case 2 :
				empty2.mainTexture=flags[3];
				winnerUITexure.mainTexture=flags[3];
				empty1.mainTexture=flags[Random.Range(1,3)];
				break;
			case 3 :
				empty1.mainTexture=flags[1];
				winnerUITexure.mainTexture=flags[1];
				empty2.mainTexture=flags[Random.Range(3,5)];
				break;
			case 4 :
				empty2.mainTexture=flags[4];
				winnerUITexure.mainTexture=flags[4];
				empty1.mainTexture=flags[Random.Range(1,3)];
				break;
			}
			print("Counter "+Gen.PlayOffsOpenCounter.ToString());
			if(Gen.PlayOffsOpenCounter==2)
			{
				return;	
			}
			print("Counter "+Gen.PlayOffsOpenCounter.ToString());
		}
		// On the first opening the bracket keeps the textures the scene already has.
		if(Gen.PlayOffsOpenCounter==1) 
		{
			return;
		}
		if(Gen.PlayOffsOpenCounter==3)
		{
			if(Gen.gameOver)
			{
				cupObj.SetActive(true);
			}
			// The winner texture and the matching side show the player's flag if the player won,
			// otherwise the enemy's flag.
			if(Gen.playerWinner)
			{
				switch(Gen.Country)
				{
				case 1 : 
					winnerUITexure.mainTexture=flags[1];
					empty1.mainTexture=flags[1];
					break;
				case 2 :
					winnerUITexure.mainTexture=flags[4];
					empty2.mainTexture=flags[4];
					break;

				case 3:
					winnerUITexure.mainTexture=flags[2];
					empty1.mainTexture=flags[2];
					break;
				case 4 :
					winnerUITexure.mainTexture=flags[3];
					empty2.mainTexture=flags[3];
					break;
				}
				switch(Gen.enemy)
				{
				case 1 :
					empty1.mainTexture=flags[1];
					break;
				case 2 :
					empty2.mainTexture=flags[4];
					break;
				
				case 3:
					empty1.mainTexture=flags[2];
					break;
				case 4 :
					empty2.mainTexture=flags[3];
					break;
				}
			
			
			
			}
			else
			{
				switch(Gen.Country)
				{
				case 1 : 
					empty1.mainTexture=flags[1];
					break;
				case 2 :
					empty2.mainTexture=flags[4];
					break;
				
				case 3:
					empty1.mainTexture=flags[2];
					break;
				case 4 :
					empty2.mainTexture=flags[3];
					break;
				}
				switch(Gen.enemy)
				{
				case 1 : 
					winnerUITexure.mainTexture=flags[1];
					empty1.mainTexture=flags[1];
					break;
				case 2 :
					winnerUITexure.mainTexture=flags[4];
					empty2.mainTexture=flags[4];
					break;
				
				case 3:
					winnerUITexure.mainTexture=flags[2];
					empty1.mainTexture=flags[2];
					break;
				case 4 :
					winnerUITexure.mainTexture=flags[3];
					empty2.mainTexture=flags[3];
					break;
				}
			
				return;
			}
			return;
		}
		print("Counter "+Gen.PlayOffsOpenCounter.ToString());
		// Example: for Country 1, flag 1 goes on empty1 and rand becomes 3 or 4 for empty2.
		switch(Gen.Country)
		{
		case 1 : 
			empty1.mainTexture=flags[1];
			rand=Random.Range(3,5);
			empty2.mainTexture=flags[rand];
			break;
		case 2 :
			empty2.mainTexture=flags[4];
			rand=Random.Range(1,3);
			empty1.mainTexture=flags[rand];
			break;
		
		case 3:
			empty1.mainTexture=flags[2];
			rand=Random.Range(3,5);
			empty2.mainTexture=flags[rand];
			break;
		case 4 :
			empty2.mainTexture=flags[3];
			rand=Random.Range(1,3);
			empty1.mainTexture=flags[rand];
			break;
		}
		
	}
	public void PlayeCoinsSound()
	{
		audioSource.PlayOneShot(coinsSound);
	}
	public void UpdateMyCoins()
	{
		coinsLable.text = PlayerPrefs.GetInt("Coins").ToString();
	}
}
