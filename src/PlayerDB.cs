/*
 * Keeps the player's rank, experience, coins, thirst and energy, persisted in PlayerPrefs, on an
 * object that survives scene loads. Start creates any missing pref key with 0 and loads all of
 * them. Each setter adds to the in-memory total and writes it back. Rank is always derived from
 * the stored PlayerEXP. instance is set in Start, so callers need this Start to have run first.
 */
using UnityEngine;

public class PlayerDB : MonoBehaviour {

	
	private int thirst ;
	private int energy ;
	private int playerRank ;
	private int playerExp ;
	private int playerCoins ;
	
	public static PlayerDB instance ;
	
	public bool backFromLevel ;
	
	void Start () {
		DontDestroyOnLoad(gameObject);
		instance 	= this 	;
		playerRank 	= 0		;
		playerExp  	= 0  	;
		playerCoins = 0		;
		thirst		= 0		;
		energy		= 0		;
		backFromLevel = false ;
		

		if (! PlayerPrefs.HasKey("PlayerRank")) {
			PlayerPrefs.SetInt("PlayerRank",0)	;
		}
		if (! PlayerPrefs.HasKey("PlayerEXP")) {
			PlayerPrefs.SetInt("PlayerEXP",0)	;
		}
		if (! PlayerPrefs.HasKey("PlayerCoins")) {
			PlayerPrefs.SetInt("PlayerCoins",0)	;
		}
		if (! PlayerPrefs.HasKey("Thirst")) {
			PlayerPrefs.SetInt("Thirst",0)	;
		}
		if (! PlayerPrefs.HasKey("PlayerEnergy")) {
			PlayerPrefs.SetInt("PlayerEnergy",0)	;
		}
			playerRank		= PlayerPrefs.GetInt("PlayerRank") 	;
			playerExp 		= PlayerPrefs.GetInt("PlayerEXP") 	;
			playerCoins   	= PlayerPrefs.GetInt("PlayerCoins")	;
			thirst			= PlayerPrefs.GetInt("Thirst")		;
			energy			= PlayerPrefs.GetInt("PlayerEnergy");

		GetPlayerRank() ;
	}

	void ResetPrefsValues () {
		print("rest my values");
		PlayerPrefs.SetInt("PlayerRank",0)	;
		PlayerPrefs.SetInt("PlayerEXP",0)	;
		PlayerPrefs.SetInt("PlayerCoins",0)	;
		PlayerPrefs.SetInt("Thirst",0)	;
		PlayerPrefs.SetInt("PlayerEnergy",0)	;
			
	}
	
	
	void Update () {
		
	}

	/// <summary>
	/// Writes the pref before ranking because GetPlayerRank reads the pref, not the field. Example:
	/// 250 plus 100 stores 350, which ranks 3.
	/// </summary>
	public void AddEXPToPlayer (int ExpValue) {
		playerExp += ExpValue ;
		PlayerPrefs.SetInt("PlayerEXP",playerExp);
		GetPlayerRank();
	}

	public int GetPlayerCurrentEXP () {
		return playerExp ;
	}


	public void SetPlayerCoins (int CoinsAdded) {
		playerCoins += CoinsAdded ;
		PlayerPrefs.SetInt("PlayerCoins",playerCoins);
	}

	public int GetPlayerCoins () {
		return  playerCoins ;
	}


	public void SetPlayerEnergy (int value){
		energy += value ;
		PlayerPrefs.SetInt("PlayerEnergy",energy) ;
	}

	public int GetPlayerEnergy () {
		return energy ;
	}
	

	/// <summary>
	/// Adds newValue to the total rather than replacing it.
	/// </summary>
	public void SetPlayerThirst(int newValue){
		thirst += newValue ;
		PlayerPrefs.SetInt("Thirst",thirst) ;
	}

	public int GetPlayerThirst () {
		return thirst ;
	}

	/// <summary>
	/// Thresholds on PlayerEXP: 0 gives rank 0, 1–99 gives 1, 100–299 gives 2, 300–599 gives 3,
	/// 600–1099 gives 4, 1100–1199 gives 5, and 1200 or more gives 6. A negative value falls into
	/// the under-100 branch and gives 1.
	/// </summary>
	public int GetPlayerRank () {
		int rank = 0;
		// Overwrites the in-memory experience with the stored value.
		playerExp = PlayerPrefs.GetInt("PlayerEXP");
		if (playerExp == 0){
			rank = 0 ;
			playerRank = rank ;
			PlayerPrefs.SetInt("PlayerRank",rank);
			return rank;
		} else if(playerExp < 100 ) {
			rank = 1 ;
			playerRank = rank ;
			PlayerPrefs.SetInt("PlayerRank",rank);			
			return rank;
		}
		else if(playerExp >= 100 && playerExp < 300) {
			rank = 2 ;
			playerRank = rank ;
			PlayerPrefs.SetInt("PlayerRank",rank);
			return rank;
		}
		else if(playerExp >= 300 && playerExp < 600) {
			rank = 3 ;
			playerRank = rank ;
			PlayerPrefs.SetInt("PlayerRank",rank);
			return rank;
		}
		else if(playerExp >= 600 && playerExp < 1100) {
			rank = 4 ;
			playerRank = rank ;
			PlayerPrefs.SetInt("PlayerRank",rank);
			return rank;
		}
		else if(playerExp >= 1100 && playerExp < 1200) {
            rank = 5 ;
			playerRank = rank ;
			PlayerPrefs.SetInt("PlayerRank",rank);
			return rank;
		}
		else if(playerExp >= 1200){
				rank = 6 ;
				playerRank = rank ;
				PlayerPrefs.SetInt("PlayerRank",rank);
				return rank;
		}
		return 0 ;
	}

	/// <summary>
	/// Nothing here clamps energy, so it can go below zero.
	/// </summary>
	public void RemoveOneEnergyPower () {
		SetPlayerEnergy(-1);
	}

	void AssineTestValues (){
		
		PlayerPrefs.SetInt("PlayerEXP" , 1500);
	}
}
