/*
 * Fills a top bar. Rank sprite, total score and rank text are set once each time it is enabled,
 * and coins and energy are read from PlayerDB every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarManager : MonoBehaviour {


	#region Properties
	[SerializeField]
	private Text rankText;
	[SerializeField]
	private Text totalScoreText;
	[SerializeField]
	private Text coinsText;
	[SerializeField]
	private Text energyText;
	[SerializeField]
	private Image rankImage;
	[SerializeField]
	private Sprite[] ranksSprites;

    #endregion

    #region Flow Methods

    void OnEnable()
    {

        ChangeMyRankSprite();
        totalScoreText.text = "Total Score : " + PlayerPrefs.GetInt("TotalScore").ToString();
        rankText.text = PlayerPrefs.GetInt("PlayerRank").ToString();
    }

    void Update()
    {
        coinsText.text = PlayerDB.instance.GetPlayerCoins().ToString();
        energyText.text = PlayerDB.instance.GetPlayerEnergy().ToString();
    }
	#endregion

	#region Task
	void ChangeMyRankSprite()
	{
		print (PlayerDB.instance.GetPlayerRank () + " Player Rank");

		// The rank is used directly as an array index, so ranksSprites needs an entry for every
		// rank from 0 upward, or this throws.
		rankImage.sprite = ranksSprites[PlayerDB.instance.GetPlayerRank()];
	}

	#endregion
}
