/*
 * Shows the sprite for the player's current rank, unless the rank is -1, then hides its own object
 * after nine seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankAnimation : MonoBehaviour 
{
	[SerializeField]
	Image[] rank;
	[SerializeField]
	Image newRankImage;

	void Start()
	{
		if(PlayerDB.instance.GetPlayerRank()!=-1)
			newRankImage.sprite=rank[PlayerDB.instance.GetPlayerRank()].sprite;

		Invoke("EndAnimation",9f);
	}

	void EndAnimation()
	{
		gameObject.SetActive(false);
	}
}
