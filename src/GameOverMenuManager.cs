/*
 * Fills the game-over screen once on Start from the static Gen results: the winner's and loser's
 * flags, the winner's stopwatch time, both target counts and the saved coin total.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverMenuManager : MonoBehaviour
{

    public Image[] flags;
    public Image completeFlag;
    public Image incompleteFlag;
    public Text timerLable;
    public Text completeTargetShoot;
    public Text incomleteTargetShoot;
    public Text coinsLable;




    // Use this for initialization
    void Start()
    {
        PrepeareGameOverMenu();
        UpdateMyCoins();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void PrepeareGameOverMenu()
    {
        // The flags array is indexed by country id, so Gen.Country and Gen.enemy must both be
        // valid indices.
        if (Gen.playerWinner)
        {
            completeFlag.sprite = flags[Gen.Country].sprite;
            incompleteFlag.sprite = flags[Gen.enemy].sprite;
        }
        else
        {
            incompleteFlag.sprite = flags[Gen.Country].sprite;
            completeFlag.sprite = flags[Gen.enemy].sprite;
        }
        timerLable.text = Gen.winnerStopWatch.Elapsed.ToString(@"hh\:mm\:ss\.fffffff");
        // Trims the 16-character time string: for example "00:01:23.4567890" becomes
        // "00:01:23.45", and dropping the hours then gives "01:23.45".
        timerLable.text = timerLable.text.Remove(11, 5);
        timerLable.text = timerLable.text.Remove(0, 3);
        
        // A count of exactly 17 is shown as 16, and any other count is shown as it is.
        if (Gen.shootedTargets == 17)
        {
            incomleteTargetShoot.text = (Gen.shootedTargets - 1).ToString();
        }
        else
            incomleteTargetShoot.text = Gen.shootedTargets.ToString();
        
        completeTargetShoot.text = Gen.enemyShootedTargets.ToString();
    }

    public void NextButtonClicked()
    {
        Application.LoadLevel("Score System");
    }

    private void UpdateMyCoins ()
    {
        coinsLable.text = PlayerPrefs.GetInt("Coins").ToString();
    }
	
}
