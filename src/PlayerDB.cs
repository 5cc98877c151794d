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
			energy			= PlayerPrefs.GetInt("PlayerEnergy"); ;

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
	

	public void SetPlayerThirst(int newValue){
		thirst += newValue ;
		PlayerPrefs.SetInt("Thirst",thirst) ;
	}

	public int GetPlayerThirst () {
		return thirst ;
	}

	public int GetPlayerRank () {
		int t = 0;
		playerExp = PlayerPrefs.GetInt("PlayerEXP");
		if (playerExp == 0){
			t = 0 ;
			playerRank = t ;
			PlayerPrefs.SetInt("PlayerRank",t);
			return t;
		} else if(playerExp < 100 ) {
			t = 1 ;
			playerRank = t ;
			PlayerPrefs.SetInt("PlayerRank",t);			
			return t;
		}
		else if(playerExp >= 100 && playerExp < 300) {
			t = 2 ;
			playerRank = t ;
			PlayerPrefs.SetInt("PlayerRank",t);
			return t;
		}
		else if(playerExp >= 300 && playerExp < 600) {
			t = 3 ;
			playerRank = t ;
			PlayerPrefs.SetInt("PlayerRank",t);
			return t;
		}
		else if(playerExp >= 600 && playerExp < 1100) {
			t = 4 ;
			playerRank = t ;
			PlayerPrefs.SetInt("PlayerRank",t);
			return t;
		}
		else if(playerExp >= 1100 && playerExp < 1200) {
            t = 5 ;
			playerRank = t ;
			PlayerPrefs.SetInt("PlayerRank",t);
			return t;
		}
		else if(playerExp >= 1200){
				t = 6 ;
				playerRank = t ;
				PlayerPrefs.SetInt("PlayerRank",t);
				return t;
		}
		return 0 ;
	}

	public void RemoveOneEnergyPower () {
		SetPlayerEnergy(-1);
	}

	void AssineTestValues (){
		
		PlayerPrefs.SetInt("PlayerEXP" , 1500);
	}
}
