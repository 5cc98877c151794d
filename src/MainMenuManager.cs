/*
 * Runs when the main menu scene starts. It resets the per-session Gen flags and submits the saved
 * total score to the current platform's leaderboard. It then handles the map screen's navigation
 * buttons and the sign-in and leaderboard buttons. Other scripts reach it through the static
 * instance set in Awake.
 */
using UnityEngine;
using CnControls;
using GooglePlayGames;


public class MainMenuManager : MonoBehaviour {

	public static MainMenuManager instance ;

	void Awake(){
		instance = this ;
	}
	void Start () {
		Gen.PlayOffsOpenCounter = 0;
		Gen.gameOver =  false ;		
		// Only Google Play and iOS are handled, so any other platform submits nothing. GetInt
		// returns 0 when "TotalScore" has never been saved.
		switch(IntegrationManager.instance.platform){		
			case IntegrationManager.Platform.Android_Google_Play :
			GooglePlayServicesManager.instance.PostLeaderBoardScore(PlayerPrefs.GetInt("TotalScore"));
			break ;
		
			case IntegrationManager.Platform.IOS :
			GameCenterManager.instance.ReportScore(PlayerPrefs.GetInt("TotalScore"));
			break;
		}

	}
	

	void Update () {
	
	}

	public void NextButtonClicked(){
		MenuCollection.instance.Map.SetActive(false);
		MenuCollection.instance.selectLevelMenu.SetActive(true);
	}
	public void BackButtonClicked(){
		MenuCollection.instance.Map.SetActive(false);
		MenuCollection.instance.pickYourTeam.SetActive(true);		
	}

	public void GooglePlayButtonClicked(){
		GooglePlayServicesManager.instance.Signin();
	}

	public void LeaderboardButtonClicked(){
		switch(IntegrationManager.instance.platform){		
			case IntegrationManager.Platform.Android_Google_Play :
			GooglePlayServicesManager.instance.OnShowLeaderBoard();
			break ;
		
			case IntegrationManager.Platform.IOS :
			GameCenterManager.instance.ShowLeaderboardButtonClcked();
			break;
		}
	}
}
