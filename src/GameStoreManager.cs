/*
 * Runs the store's two upgrade tracks, water and energy, each from level 0 to 5. Start loads the
 * saved levels and creates any missing key at 0. Each purchase spends 500 coins through PlayerDB,
 * raises one level, and writes both levels back to PlayerPrefs and the sliders.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStoreManager : MonoBehaviour
{
    [SerializeField]
    private Slider waterSlider;
    [SerializeField]
    private Slider energySlider;

    private int waterSliderValue;
    private int energySliderValue;
    
	// Use this for initialization
	void Start ()
    {
        waterSliderValue = energySliderValue = 0;
        if (!PlayerPrefs.HasKey("WaterSliderUpGrade"))
        {
            PlayerPrefs.SetInt("WaterSliderUpGrade", 0);
        }
        else
        {
            waterSliderValue = PlayerPrefs.GetInt("WaterSliderUpGrade");
        }

        if (!PlayerPrefs.HasKey("EnergySliderUpGrade"))
        {
            PlayerPrefs.SetInt("EnergySliderUpGrade", 0);
        }
        else
        {
            energySliderValue = PlayerPrefs.GetInt("EnergySliderUpGrade");
        }
        UpdatePlayerSliders();
    }
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Both levels are saved on every call, so upgrading one track also re-saves the other, and
    /// each slider shows its stored level directly.
    /// </summary>
    public void UpdatePlayerSliders()
    {
        PlayerPrefs.SetInt("WaterSliderUpGrade", waterSliderValue);
        waterSlider.value = waterSliderValue;

        PlayerPrefs.SetInt("EnergySliderUpGrade", energySliderValue);
        energySlider.value = energySliderValue;
    }

    public void UpgradePlayerWater()
    {
        // Coins are checked first, so a player at the cap with fewer than 500 coins sees the coins
        // message, not the max message.
        if (PlayerDB.instance.GetPlayerCoins() >= 500)
        {
            if (waterSliderValue < 5)
            {   
                waterSliderValue++;
                // The 500-coin cost is passed as a negative amount.
                PlayerDB.instance.SetPlayerCoins(-500);
                UpdatePlayerSliders();
            }
            else
                Notification.instacne.PopNotification(3.0f, "YOU HAVE REACHED THE MAX UPGRADES");
        }
        else
            Notification.instacne.PopNotification(3.0f, "YOU DO NOT HAVE ENOUGH COINS");
    }


    /// <summary>
    /// Works like UpgradePlayerWater for the energy track, with the same cost and the same cap of
    /// 5.
    /// </summary>
    public void UpgradePlayerEnergy()
    {
        if (PlayerDB.instance.GetPlayerCoins() >= 500)
        {
            if (energySliderValue < 5)
            {
                energySliderValue++;
                PlayerDB.instance.SetPlayerCoins(-500);
                UpdatePlayerSliders();
            }
            else
                Notification.instacne.PopNotification(3.0f, "YOU HAVE REACHED THE MAX UPGRADES");
        }
        else
            Notification.instacne.PopNotification(3.0f, "YOU DO NOT HAVE ENOUGH COINS");
    }

}
