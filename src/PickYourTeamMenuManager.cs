/*
 * Shows the team panel for the chosen country and handles the team screen's next and back buttons.
 */
using UnityEngine;

public class PickYourTeamMenuManager : MonoBehaviour {

	public GameObject []teamMenus ;

	public static PickYourTeamMenuManager instance ;
	void Awake(){
		instance = this ;
	}

	
	void Update () {
	
	}

	public void PrepareMyTeams () {
		HideAllTeams();
		
		// Gen.Country must be a valid index into teamMenus.
		teamMenus[Gen.Country].SetActive(true);
		
	}
	public void NextButtonClicked () {		
		MenuCollection.instance.Map.SetActive(true);
		MenuCollection.instance.pickYourTeam.SetActive(false);
	}	
	public void HideAllTeams () {
		// Starts at 1, so teamMenus[0] is never hidden here.
		for (int i = 1 ; i < teamMenus.Length ; i ++) {
			teamMenus[i].SetActive(false);
		}
	}
	public void BacButtonClicked () {
		// While the map is open, back returns to the team screen and skips the reset below.
		if (MenuCollection.instance.Map.activeSelf){
			MainMenuManager.instance.BackButtonClicked();
			
			return ;
		}
			MenuCollection.instance.selectYourCountryMenu.SetActive(true);
			MenuCollection.instance.pickYourTeam.SetActive(false);
			MenuCollection.instance.backButton.SetActive(false);
			HideAllTeams();	
			ClothManager.instance.SetMeAsADefult();
				}
	
}
