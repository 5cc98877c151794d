/*
 * Switches a store screen between a weapons tab and a power-ups tab, each with a content object
 * and on/off button states. Start writes 0 for any missing "UpgradeM16", "UpgradeGun" or
 * "UpgradeShotgun" key, then copies the three values into private fields.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {

	private int upgradeIndex_M16;
	private int upgradeIndex_Gun;
	private int upgradeIndex_Shotgun;

	[SerializeField] private GameObject weaponsTab;
	[SerializeField] private GameObject weaponsTabOn;
	[SerializeField] private GameObject weaponsTabOff;

	[SerializeField] private GameObject powerUpTab;
	[SerializeField] private GameObject powerUpTabOn;
	[SerializeField] private GameObject powerUpTabOff;

	// Use this for initialization
	void Start () {

		upgradeIndex_Gun = upgradeIndex_M16 = upgradeIndex_Shotgun = 0;

		if(!PlayerPrefs.HasKey("UpgradeM16"))
		{
			PlayerPrefs.SetInt("UpgradeM16" , 0);
		}

		if(!PlayerPrefs.HasKey("UpgradeGun"))
		{
			PlayerPrefs.SetInt("UpgradeGun" , 0);
		}

		if(!PlayerPrefs.HasKey("UpgradeShotgun"))
		{
			PlayerPrefs.SetInt("UpgradeShotgun" , 0);
		}

		upgradeIndex_Gun = PlayerPrefs.GetInt("UpgradeGun");
		upgradeIndex_M16 = PlayerPrefs.GetInt("UpgradeM16");
		upgradeIndex_Shotgun = PlayerPrefs.GetInt("UpgradeShotgun");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Both tab methods set all six objects, so after either call exactly one tab and its "on"
	/// button are shown.
	/// </summary>
	public void ShowStoreWeaponsTabs()
	{
		weaponsTab.SetActive(true);
		weaponsTabOn.SetActive(true);
		weaponsTabOff.SetActive(false);

		powerUpTab.SetActive(false);
		powerUpTabOn.SetActive(false);
		powerUpTabOff.SetActive(true);
	}

	public void ShowStorePowerUpsTabs()
	{
		weaponsTab.SetActive(false);
		weaponsTabOn.SetActive(false);
		weaponsTabOff.SetActive(true);
		
		powerUpTab.SetActive(true);
		powerUpTabOn.SetActive(true);
		powerUpTabOff.SetActive(false);
	}
}
