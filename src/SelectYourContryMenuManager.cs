/*
 * Runs the country-selection menu. Each country button hides every indicator and mini-map
 * highlight, then shows the pair at its index and stores a country code in Gen.Country. Update
 * watches whether the map is active and toggles the next, back and shop buttons once per change.
 * onceMapBool remembers which state was last applied. NextButtonClicked moves forward from
 * whichever panel is active: the map, the team pick, or otherwise from country selection to team
 * pick.
 */
using UnityEngine;

public class SelectYourContryMenuManager : MonoBehaviour 
{
	public GameObject map;
	public GameObject[] indecators;

	[SerializeField]
	GameObject[] minMapSelection;

	
	/// <summary>
	/// Index into both indecators and minMapSelection, so each array needs at least six entries.
	/// </summary>
	public int index;
	
	public static SelectYourContryMenuManager instance;

	[SerializeField]
	GameObject ShopButton;

	bool onceMapBool;
	
	// Use this for initialization
	void Start ()
	{
		instance=this;
		HideMap();
		// Selects the first country by default, so a code is set even if no button is pressed.
		JordanButtonClicked();
		Time.timeScale=1;

		onceMapBool=true;
	}
	
	void Update()
	{
		// The onceMapBool check keeps the buttons from being toggled every frame; it only flips
		// when the map's active state changes.
		if(MenuCollection.instance.Map.activeSelf && onceMapBool)
		{
			MenuCollection.instance.nextButton.SetActive(false);
			MenuCollection.instance.backButton.SetActive(false);
			ShopButton.SetActive(false);
			onceMapBool=false;
		}

		else if(!MenuCollection.instance.Map.activeSelf && !onceMapBool)
		{
			MenuCollection.instance.nextButton.SetActive(true);
			MenuCollection.instance.backButton.SetActive(true);
			ShopButton.SetActive(true);
			onceMapBool=true;
		}
	}

	
	void IncreaseShine()
	{
	}

	public void JordanButtonClicked()
	{
		HideAllIndecators();
		index=0;
		Gen.Country=1;
		indecators[index].SetActive(true);
		minMapSelection[index].SetActive(true);
	}
	
	public void USAButtonClicked()
	{
		HideAllIndecators();
		index=1;
		Gen.Country=2;
		indecators[index].SetActive(true);
		minMapSelection[index].SetActive(true);
	}
	
	public void RusiaButtonClicked()
	{
		HideAllIndecators();
		index=2;
		Gen.Country=3;
		indecators[index].SetActive(true);
		minMapSelection[index].SetActive(true);
	}
	
	public void ChinaButtonClicked()
	{
		HideAllIndecators();
		index=3;
		Gen.Country=4;
		indecators[index].SetActive(true);
		minMapSelection[index].SetActive(true);
	}
	
	public void CanadaButtonClicked()
	{
		HideAllIndecators();
		index=4;
		// Country codes don't follow index order: index 4 stores 6 and index 5 stores 5.
		Gen.Country=6;
		indecators[index].SetActive(true);
		minMapSelection[index].SetActive(true);
	}
	
	public void KSAButtonClicked()
	{
		HideAllIndecators();
		index=5;
		Gen.Country=5;
		indecators[index].SetActive(true);
		minMapSelection[index].SetActive(true);
	}
	
	public void HideAllIndecators()
	{
		for(int i=0 ; i< indecators.Length ; i++)
		{
			indecators[i].SetActive(false);
		}
		for(int i=0 ; i< minMapSelection.Length ; i++)
		{
			minMapSelection[i].SetActive(false);
		}
	}
	
	void HideMap()
	{
		// Activates the country-selection panel.
		MenuCollection.instance.selectYourCountryMenu.SetActive(true);
	}
	
	public void NextButtonClicked()
	{
		// These two calls run before the branch, on every path.
		MenuCollection.instance.MakeFlagRandAc();
		MenuCollection.instance.ShowSoldireLAyer();
		if(MenuCollection.instance.Map.activeSelf)
		{
			MainMenuManager.instance.NextButtonClicked();
		}
		else if(MenuCollection.instance.pickYourTeam.activeSelf)
		{
			PickYourTeamMenuManager.instance.NextButtonClicked();
		}

		else
		{
			MenuCollection.instance.selectYourCountryMenu.SetActive(false);
			MenuCollection.instance.pickYourTeam.SetActive(true);
			MenuCollection.instance.backButton.SetActive(true);
			if(Application.loadedLevelName != "Main Menu")//this Function Run in Play menu Too. we have to prevent that.
			{
				ClothManager.instance.UpdateClothTexture();
			}
			PickYourTeamMenuManager.instance.PrepareMyTeams();
		}
	}
}
