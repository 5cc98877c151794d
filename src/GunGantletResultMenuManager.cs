/*
 * Fills the result screen on Start: every country label gets a random score, the player's own
 * country shows Gen.shootedTargets, and the saved coin total is displayed. Retry reloads the scene
 * chosen by Gen.levelNumer.
 */
using UnityEngine;

public class GunGantletResultMenuManager : MonoBehaviour
{
    public AudioClip coinsSound;

    public UILabel[] countriesScoresText;
    public UILabel coinsLable;

    AudioSource audioSource;

    public static GunGantletResultMenuManager instance;
	// Use this for initialization
	void Awake ()
    {
        instance = this;
	}

    void Start ()
    {
        audioSource = this.GetComponent<AudioSource>();
        FillMycountrieScore();
        UpdateMyCoins();
    }

    // Update is called once per frame
    void Update () {
	
	}


    void FillMycountrieScore ()
    {
        for(int i = 0; i < countriesScoresText.Length; i++)
        {
            // Random.Range with ints excludes the upper bound, so the filler scores run from 7 to
            // 15.
            countriesScoresText[i].text = Random.Range(7, 16).ToString();
        }
        // Labels are indexed by Country - 1, so country 2 writes the second label, and country 0
        // keeps only random scores.
        if (Gen.Country - 1 < 0)
            return;

        countriesScoresText[Gen.Country - 1].text = Gen.shootedTargets.ToString();
    }

    public void NextButtonClicked()
    {
        Application.LoadLevel("Main Menu");
    }

    public void RetryButtonClicked()
    {
        // Level numbers outside 2 to 6 load nothing.
        switch(Gen.levelNumer)
        {
            case 2:
                Application.LoadLevel("Gun Gantlet");
                break;

            case 3:
                Application.LoadLevel("Desert Street Shoot");
                break;

            case 4:
                Application.LoadLevel("AirBus");
                break;

            case 5:
                Application.LoadLevel("Hostage");
                break;

            case 6:
                Application.LoadLevel("IronMan");
                break;

        }
    }

    public void PlayCoinsSound ()
    {
        audioSource.PlayOneShot(coinsSound);
    }

    public void UpdateMyCoins()
    {
        coinsLable.text = PlayerPrefs.GetInt("Coins").ToString();
    }
}
