/*
 * Holds the game's shared state in static fields that are read and written across scenes, and
 * stores the coin total and level locks in PlayerPrefs. The object survives scene loads. Unless
 * test is set, it plays an intro movie after four seconds and loads the main menu three seconds
 * later.
 */
using UnityEngine;
using System.Diagnostics;

public class Gen : MonoBehaviour
{
    public static bool iMinTutorial;
    public static int levelNumer = 4;
    public static int coins;
    public static int Country;
    public static int countryTeam;
    public static int enemy;
    public static int score;
    public static int levelTimeElapsed;
    public static int TargetsDown;
    public static Stopwatch winnerStopWatch;
    public static int shootedTargets;
    public static int enemyShootedTargets;
    public static bool playerWinner;
    public static bool gameOver;
    public static int PlayOffsOpenCounter;
    public static bool success;
    public static bool AllowTip = true;
    public bool test;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        if (!test)
            Invoke(nameof(LoadMainMenu), 4f);
        // Country is set to 2 on every Awake.
        Country = 2;
    }

    // Use this for initialization
    void Start()
    {
        PrepeareMyValues();
        // Start first makes sure the keys exist, then adds the session coins to the saved total,
        // then resets the counters.
        Gen.SaveMyValues();
        shootedTargets = 0;
        coins = 0;
    }

    private void PrepeareMyValues()
    {
        if (!PlayerPrefs.HasKey("Coins"))
        {
            PlayerPrefs.SetInt("Coins", 0);    
        }

        for (int i = 0; i < 3; i++)
        {
            if (!PlayerPrefs.HasKey("Locks" + i))
            {
                PlayerPrefs.SetInt("Locks" + i, 0);
            }
        }

        // Lock 0 is set to 1 on every start, whatever was saved.
        PlayerPrefs.SetInt("Locks" + 0, 1);
    }

    void LoadMainMenu()
    {
        Handheld.PlayFullScreenMovie("RENVOVEX.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
        Invoke("LoadMainMenu2", 3);
    }
    void LoadMainMenu2()
    {
        Application.LoadLevel("Main Menu");
    }



    // Update is called once per frame
    void Update()
    {

    }

    public static void SaveMyValues ()
    {
        // For example, a stored total of 60 sets Locks1 to 1, and a total over 100 also sets
        // Locks2.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + coins);
        if (PlayerPrefs.GetInt("Coins") > 50 )
            PlayerPrefs.SetInt("Locks1", 1);

        if (PlayerPrefs.GetInt("Coins") > 100)
            PlayerPrefs.SetInt("Locks2", 1);

    }


    public static void ResetMyValues ()
    {
        PlayerPrefs.SetInt("Coins", 0);
    }
}
