/*
 * Drives a shop screen that shows one weapon item at a time and spends the "Coins" preference to
 * set per-weapon upgrade flags. index selects the matching entry in items, itemPrices and
 * weabonName, so those arrays are read in step. Gen.levelNumer picks the upgrade keys: levels 1
 * and 2 use M16, ShootGun and Gun, and level 3 uses M16 and M16Scope. After each change
 * ChecktoHideUpgradeButton hides the upgrade button once the current item's flag is 1. The static
 * instnce, set in Awake, lets other scripts reach the shop.
 */
using UnityEngine;

public class ShopManager : MonoBehaviour {

	public GameObject soldier;

	public GameObject shopMenu;

	/// <summary>
	/// The loops in ShowShopMenu and XButtonClicked stop at Length - 1, so the last element is not
	/// toggled by them.
	/// </summary>
	public GameObject[] neededObj;

	public GameObject[] items;

	public GameObject upgradeButton;

	public GameObject shopMessage;

	public string[] weabonName;

	public int[] itemPrices;

	public int[] itemPowers;

	//for Coutry

	public Texture[] countryflag;
	
	public UITexture countryflagUiTexture;
	
	public UILabel teamNameLable;


	public UILabel itemPriceLable;

	public UILabel LevelName;
	
	public UILabel weabonNameLable;
	
	public UILabel totalCoinsLable;

	public bool soldierFlag;

	[SerializeField] 
	private GameObject iapMenu;

	[SerializeField] 
	private GameObject menuUI;

	[SerializeField] 
	private GameObject SelectYourCountryUI;

	public 	static ShopManager instnce;
	
	public int index;

	void Awake()
	{
		instnce = this;
	}

	void Start () {

		UpdateMyCoins();
		// The soldier lookup runs half a second after Start, and it only assigns the soldier when
		// soldierFlag is set.
		Invoke("FindeSoldier" , .5f);
		index = 0;
		if(items[index])
		{
			items[index].SetActive(true);
		}


		// A Gen.Country of 0 or less returns here, which skips the upgrade button check and leaves
		// the button in its scene state.
		if((Gen.Country - 1) < 0)
			return;

		ChecktoHideUpgradeButton();


	
	}

	void FindeSoldier()
	{
		if(soldierFlag)
		{
			soldier = GameObject.FindGameObjectWithTag("Soldier");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void NextButtonClicked()
	{

		HideAllItems();

		// The index wraps around; with 3 items it goes 0, 1, 2, then 3 is reset to 0.
		index++;

		if(index == items.Length)
		{
			index = 0;
		}
		
		HideAllItems();	
		items[index].SetActive(true);

		itemPriceLable.text = itemPrices[index].ToString();

		weabonNameLable.text = weabonName[index];
		
		ChecktoHideUpgradeButton();


	
	}

	public void BackButtonClicked()
	{
		HideAllItems();
		// Stepping back from 0 sets index to items.Length, so the decrement lands on the last
		// item; with 3 items, 0 becomes 3 and then 2.
		if(index == 0)
		{
			index = items.Length;
		}
		index--;
		items[index].SetActive(true);

		itemPriceLable.text = itemPrices[index].ToString();
		weabonNameLable.text = weabonName[index];

		ChecktoHideUpgradeButton();
	}

	 void HideAllItems()
	{
		for(int i = 0 ; i < items.Length ; i++)
		{
			items[i].SetActive(false);
		}
	}

	public void ShowShopMenu()
	{
		ChecktoHideUpgradeButton();

		for(int i = 0; i < neededObj.Length -1 ; i++)
		{
			neededObj[i].SetActive(false);
		}
		if(soldier)
		{
			soldier.SetActive(false);
		}
		shopMenu.SetActive(true);

	}

	public void UpgradeButtonClicked()
	{
		// Coins are deducted only when the balance covers the price. Otherwise a message is shown
		// for two seconds and nothing is written.
		if(PlayerPrefs.GetInt("Coins") >= itemPrices[index])
		{
			PlayerPrefs.SetInt("Coins" , PlayerPrefs.GetInt("Coins") - itemPrices[index]) ;
			
			// The level-specific switch decides which upgrade key the current index maps to.
			switch(Gen.levelNumer)
			{
			case 1: TopGunAndGunGantletUpgarde();
				break;
			case 2: TopGunAndGunGantletUpgarde();
				break;
			case 3: DesertStreetUpgarde();
				break;
			}
			
			TopGunAndGunGantletUpgarde();

			UpdateMyCoins();
		}
		else
		{
			ShowShopMessage();

		}
		ChecktoHideUpgradeButton();
	}

	void TopGunAndGunGantletUpgarde() 
	{
		switch(index)
		{
		case 0:
			PlayerPrefs.SetInt("M16Upgrade" , 1);
			break;
		case 1:
			PlayerPrefs.SetInt("ShootGunUpgrade" , 1);
			break;
		case 2:
			PlayerPrefs.SetInt("GunUpgrade" , 1);
			break;
		}
	}

	void DesertStreetUpgarde()
	{
		switch(index)
		{
		case 0:
			PlayerPrefs.SetInt("M16Upgrade" , 1);
			break;
		case 1:
			PlayerPrefs.SetInt("M16ScopeUpgrade" , 1);
			break;
		}
	}

	public void XButtonClicked()
	{
		for(int i = 0 ; i < neededObj.Length - 1; i++)
		{
			neededObj[i].SetActive(true);
		}
		if(soldier)
		{
			soldier.SetActive(true);
		}
		shopMenu.SetActive(false);

	}

	public void UpdateMyCoins()
	{
		totalCoinsLable.text = PlayerPrefs.GetInt("Coins").ToString();
	}

	/// <summary>
	/// Seeds each of the four upgrade keys with 0 when it is missing, and leaves existing values
	/// untouched.
	/// </summary>
	void PrepeareMyValues()
	{
		if(!PlayerPrefs.HasKey("M16Upgrade")) {

			PlayerPrefs.SetInt("M16Upgrade" , 0);
			
		}
		
		if(!PlayerPrefs.HasKey("ShootGunUpgrade"))
		{
			
			PlayerPrefs.SetInt("ShootGunUpgrade" , 0);
			
		}
		
		if(!PlayerPrefs.HasKey("GunUpgrade"))  {
			
			PlayerPrefs.SetInt("GunUpgrade" , 0);
		}

		if(!PlayerPrefs.HasKey("M16ScopeUpgrade")) {
			
			PlayerPrefs.SetInt("M16ScopeUpgrade" , 0);
			
		}
	}

	/// <summary>
	/// Level numbers other than 1 to 3 leave the upgrade button as it is.
	/// </summary>
	void ChecktoHideUpgradeButton()
	{
		switch(Gen.levelNumer)
		{
			case 1:
				//Top Gun
				CheckHideUpgradeButtonForTopGunAndGunGantlet();
				break;
			case 2:
				CheckHideUpgradeButtonForTopGunAndGunGantlet();
			break;
			case 3:
				//Desert Strom
				CheckHideUpgradeButtonForDesertStreet();
			break;
		}
	}

	void CheckHideUpgradeButtonForDesertStreet()
	{
		switch(index)
		{
		// For index 0 the button is only hidden here and is never re-shown. The cases with an else
		// branch show it again when the flag is not 1.
		case 0:
			if(PlayerPrefs.GetInt("M16Upgrade") == 1) {
				upgradeButton.SetActive(false);
			}
			break;
		case 1:

			if(PlayerPrefs.GetInt("M16ScopeUpgrade") == 1) {
				upgradeButton.SetActive(false);
			}
			else{
				upgradeButton.SetActive(true);
			}
			break;
		}
	}

	void CheckHideUpgradeButtonForTopGunAndGunGantlet()
	{
		switch(index)
		{
		case 0:
			if(PlayerPrefs.GetInt("M16Upgrade") == 1) {
				upgradeButton.SetActive(false);
			}
			break;
		case 1:
			if(PlayerPrefs.GetInt("ShootGunUpgrade") == 1) {
				upgradeButton.SetActive(false);
			}
			else{
				upgradeButton.SetActive(true);
			}
			break;
		case 2:
			if(PlayerPrefs.GetInt("GunUpgrade") == 1) {
				upgradeButton.SetActive(false);
			}
			else{
				upgradeButton.SetActive(true);
			}
			break;
		}
	}

	void ShowShopMessage()
	{
		shopMessage.SetActive(true);
		// The message hides itself by name-based Invoke after 2 seconds; a second failed purchase
		// inside that window schedules another hide.
		Invoke("HideShopMessage" , 2);
	}

	void HideShopMessage()
	{
		shopMessage.SetActive(false);
	}

	#region IAP Method
	/// <summary>
	/// Swaps the main menu for the purchase menu after MenuCollection clears its menus. The back
	/// handler reverses this and also re-shows the country selection UI.
	/// </summary>
	public void IAP_BuyCoinsButtonPressed()
	{
		MenuCollection.instance.HideAllMenus();
		iapMenu.SetActive(true);
		menuUI.SetActive(false);
	}

	public void IAP_BackButtonPressed()
	{
		MenuCollection.instance.HideAllMenus();
		iapMenu.SetActive(false);
		menuUI.SetActive(true);
		SelectYourCountryUI.SetActive(true);
	}

	#endregion

}
