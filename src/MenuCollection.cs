/*
 * Holds references to the main-menu panels and switches between them. Most Show methods hide every
 * panel with HideAllMenus and then activate one. Other scripts use the static instance and read
 * the public panel fields directly. It also reacts to Gen.iMinTutorial at start and to
 * PlayerDB.backFromLevel each frame.
 */
using UnityEngine;

public class MenuCollection : MonoBehaviour {

	
	public GameObject pickYourTeam ;
	public GameObject selectYourCountryMenu ;
	public GameObject Map ;
	public GameObject nextButton ;
	public GameObject backButton ;	
	public GameObject selectLevelMenu ;

	[SerializeField]
	private GameObject StoreMenu ;
	[SerializeField]
	private GameObject coinsMenu ;
	[SerializeField]
	private GameObject soldiersLayer ;	
	[SerializeField]
	private GameObject SettingsMenu ;	
	[SerializeField]
	private GameObject startMainMenu ;	
	[SerializeField]
	private GameObject MMenu ;
	[SerializeField]
	private GameObject loadingScreen ;

	public static MenuCollection instance ;
	

	void Awake () {
		instance = this ;		
	}

	void Start () {
		// When the flag is set, the menu opens straight on the map. Clearing the flag makes this
		// happen once.
		if (Gen.iMinTutorial) {
			HideAllMenus();
			ShowMapMenu();
			Gen.iMinTutorial = false;
		}
	
	}
	
	void Update () {
		// Polled every frame. The flag is cleared before the panels change, so the map is shown
		// once per return. PlayerDB.instance must already exist here.
		if (PlayerDB.instance.backFromLevel) {
			PlayerDB.instance.backFromLevel = false ;
			HideAllMenus() ;
			Map.SetActive(true);
		}
			
	}
	public void ShowSettingsMenu () {
		HideAllMenus();
		SettingsMenu.SetActive(true) ;
	}
	public void ShowLoadingScreen () {
		HideAllMenus();
		loadingScreen.SetActive(true) ;
	}
	public void ShowStartMainMenu () {
		HideAllMenus();
		startMainMenu.SetActive(true) ;
	}
	
	public void ShowSelectYourCountryMenu () {
		// Works as a toggle: calling it while the panel is open goes back to the start menu.
		if (!selectYourCountryMenu.activeSelf){
			HideAllMenus();
			MMenu.SetActive(true);
			selectYourCountryMenu.SetActive(true) ;
		} else {
			SettingsBackButtonClicked () ;
		}
	}
	public void SettingsBackButtonClicked () {
		HideAllMenus();
		startMainMenu.SetActive(true) ;
	}
	public void MakeFlagRandAc () {
	}	
	
	public void ShowSoldireLAyer () {
		soldiersLayer.SetActive(true) ;
	}
	
	public void MapBackButtonClicked () {
		HideAllMenus();
		selectYourCountryMenu.SetActive(true);
	}
	

	public void HideAllMenus () {
		pickYourTeam.SetActive(false);
		selectYourCountryMenu.SetActive(false);
		Map.SetActive(false);
		// This is the only panel checked for null, so it may be left unassigned. Every other field
		// must be set.
		if (selectLevelMenu) 
			selectLevelMenu.SetActive(false);
		StoreMenu.SetActive(false);		
		coinsMenu.SetActive(false);
		soldiersLayer.SetActive(false);
		startMainMenu.SetActive(false);
		SettingsMenu.SetActive(false);
		MMenu.SetActive(false);
		loadingScreen.SetActive(false);
	}
	
	public void ShowMapMenu () {
		Map.SetActive(true);
	}
}
