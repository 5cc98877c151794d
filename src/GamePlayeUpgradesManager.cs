/*
 * Survives scene loads. Whenever one of the listed gameplay scenes loads, it finds the
 * Player-tagged FPSPlayer and sets its hunger and thirst intervals from the upgrade levels the
 * store saved in PlayerPrefs.
 */
using UnityEngine;

public class GamePlayeUpgradesManager : MonoBehaviour
{
    private FPSPlayer fPSPlayer;
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnLevelWasLoaded(int level)
    {

        print("OnLevelLoaded" + level);
        // The stacked cases fall through, so all six scene names share one lookup and assignment,
        // while any other scene leaves the player untouched.
        switch (Application.loadedLevelName)
        {
            case "Top Gun":
     
            case "Gun Gantlet":
     
            case "Hostage":
     
            case "IronMan":
  
            case "AirBus":
 
            case "Desert Street Shoot":
                fPSPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>();
                AssineMyValues();
                break;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    void AssineMyValues()
    {
        // Levels 0 to 5 map to 2 + 2 × level seconds, so level 3 gives 8. A level outside that
        // range keeps the player's own value, and a missing key reads as 0, which gives 2.
        switch (PlayerPrefs.GetInt("EnergySliderUpGrade"))
        {
            case 0:
                fPSPlayer.hungerInterval = 2.0f;
                break;

            case 1:
                fPSPlayer.hungerInterval = 4.0f;
                break;

            case 2:
                fPSPlayer.hungerInterval = 6.0f;
                break;

            case 3:
                fPSPlayer.hungerInterval = 8.0f;
                break;

            case 4:
                fPSPlayer.hungerInterval = 10.0f;
                break;

            case 5:
                fPSPlayer.hungerInterval = 12.0f;
                break;
        }

        // Water upgrades use the same table for the thirst interval.
        switch (PlayerPrefs.GetInt("WaterSliderUpGrade"))
        {
            case 0:
                fPSPlayer.thirstInterval = 2.0f;
                break;

            case 1:
                fPSPlayer.thirstInterval = 4.0f;
                break;

            case 2:
                fPSPlayer.thirstInterval = 6.0f;
                break;

            case 3:
                fPSPlayer.thirstInterval = 8.0f;
                break;

            case 4:
                fPSPlayer.thirstInterval = 10.0f;
                break;

            case 5:
                fPSPlayer.thirstInterval = 12.0f;
                break;
        }
    }
}
