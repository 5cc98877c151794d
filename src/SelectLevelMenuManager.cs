/*
 * Level-select buttons. Each one sets Gen.levelNumer, loads the matching scene, shows the loading
 * screen and clears or sets Gen.iMinTutorial. The number set here is what EndLevelScoreManager
 * later switches on for scoring, miss counts and restarts.
 */
using UnityEngine;

public class SelectLevelMenuManager : MonoBehaviour
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void TopGunMenuManager()
	{
		// Level 1 loads "PlayoffsScene" here, while EndLevelScoreManager's restart loads "Top Gun"
		// for the same number.
		Gen.levelNumer=1;
		Application.LoadLevel("PlayoffsScene");
		
		MenuCollection.instance.ShowLoadingScreen();
		Gen.iMinTutorial=false;
		

	}
	
	public void GunGantletButtonClicked()
	{
		Gen.levelNumer=2;
		Application.LoadLevel("Gun Gantlet");
		MenuCollection.instance.ShowLoadingScreen();
		Gen.iMinTutorial=false;
	}
	
	public void DesertStreetShootButtonClicked()
	{
		Gen.levelNumer=3;
		Application.LoadLevel("Desert Street Shoot");
		MenuCollection.instance.ShowLoadingScreen();
		Gen.iMinTutorial=false;
	}
	
	public void AirBusButtonClicked()
	{
		Gen.levelNumer=4;
		Application.LoadLevel("AirBus");
		MenuCollection.instance.ShowLoadingScreen();
		Gen.iMinTutorial=false;
	}
	
	public void HostageButtonClicked()
	{
		Gen.levelNumer=5;
		Application.LoadLevel("Hostage");
		MenuCollection.instance.ShowLoadingScreen();
		Gen.iMinTutorial=false;
	}
	
	public void IronManButtonClicked()
	{
		Gen.levelNumer=6;
		Application.LoadLevel("IronMan");
		MenuCollection.instance.ShowLoadingScreen();
		Gen.iMinTutorial=false;
	}
	
	public void TutoriaButtonClicked()
	{
		// The tutorial uses level number 0, which no scoring switch shown here handles.
		Gen.levelNumer=0;
		Application.LoadLevel("Tutorial");
		MenuCollection.instance.ShowLoadingScreen();
		Gen.iMinTutorial=true;
	}
}
