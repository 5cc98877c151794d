/*
 * Gates the after-game "next level" button on the player's rank. Start compares the rank from
 * PlayerDB with the rank that EndLevelScoreManager kept from before the level. If the new value is
 * lower, it shows the dim layer and sets lowRank. NextLevelButtonClicked then either refuses with
 * a notification, or maps Gen.levelNumer to the next scene and checks the saved PlayerRank before
 * loading it.
 */
using UnityEngine;

public class AfterGameScoreManager : MonoBehaviour 
{
	[SerializeField]
	private GameObject nextButtonDimLayer;  
	[SerializeField]
	private GameObject loadingScreen;
	private int playerOldRank;
	private int playerNewRank;
	/// <summary>
	/// Set in Start when the rank dropped during the level. While it is set, every click only shows
	/// the rank notification and hides the dim layer.
	/// </summary>
	private bool lowRank;
	private void Start () 
	{
		lowRank=false;
		playerNewRank=PlayerDB.instance.GetPlayerRank();
		playerOldRank=EndLevelScoreManager.instance.oldRank;
		print("new: "+playerNewRank+" old: "+playerOldRank);
		if(playerNewRank<playerOldRank)
		{
			print("low rank");
			nextButtonDimLayer.SetActive(true);
			lowRank=true;
		}

	}
	public void NextLevelButtonClicked()
	{
		if(lowRank)
		{
			Notification.instacne.PopNotification(4f,"YOU REQUIRE A HIGHER\nRANK TO PROCEED.");
			nextButtonDimLayer.SetActive(false);
			return;
		}
		// The levels run in the order 0, 1, 2, 3, 6, 5, 4, and each step needs a saved PlayerRank
		// of at least 1 through 6 in turn. For example, from level 3 a rank of 4 or more sets
		// level 6 and loads IronMan.
		if(Gen.levelNumer!=4)
		{
			lowRank=false;
			switch(Gen.levelNumer)
			{
			case 0:
				if(PlayerPrefs.GetInt("PlayerRank")>=1)
				{
					Gen.levelNumer=1;
					loadingScreen.SetActive(true);
					Application.LoadLevel("Top Gun");
				}
				else
				{
					Notification.instacne.PopNotification(4f,"YOU REQUIRE A HIGHER\nRANK TO PROCEED.");
				}
				break;
			case 1:
				if(PlayerPrefs.GetInt("PlayerRank")>=2)
				{
					Gen.levelNumer=2;
					loadingScreen.SetActive(true);
					Application.LoadLevel("Gun Gantlet");
				}
				else
				{
					Notification.instacne.PopNotification(4f,"YOU REQUIRE A HIGHER\nRANK TO PROCEED.");
				}
			
				break;
			case 2:
				if(PlayerPrefs.GetInt("PlayerRank")>=3)
				{
					Gen.levelNumer=3; 
					loadingScreen.SetActive(true);
					Application.LoadLevel("Desert Street Shoot"); 
				}
				else
				{
					Notification.instacne.PopNotification(4f,"YOU REQUIRE A HIGHER\nRANK TO PROCEED.");
				}
				
				break;
			case 3:
				if(PlayerPrefs.GetInt("PlayerRank")>=4)
				{
					Gen.levelNumer=6;
					loadingScreen.SetActive(true);
					Application.LoadLevel("IronMan");
				}
				else
				{
					Notification.instacne.PopNotification(4f,"YOU REQUIRE A HIGHER\nRANK TO PROCEED.");
				}
				break;
			case 6: 
				if(PlayerPrefs.GetInt("PlayerRank")>=5)
				{
					Gen.levelNumer=5;
					loadingScreen.SetActive(true);
					Application.LoadLevel("Hostage");
				}
				else
				{
					Notification.instacne.PopNotification(4f,"YOU REQUIRE A HIGHER\nRANK TO PROCEED.");
				}
				break;
			
			case 5:   
				if(PlayerPrefs.GetInt("PlayerRank")>=6)
				{
					Gen.levelNumer=4;
					loadingScreen.SetActive(true);
					Application.LoadLevel("AirBus");
				}
				else
				{
					Notification.instacne.PopNotification(4f,"YOU REQUIRE A HIGHER\nRANK TO PROCEED.");
				}
				break;
			}
			
		}
		else
		{
			// Level 4 ends the sequence: instead of loading a scene, it dims the button again and
			// shows a closing message.
			lowRank=false;
			nextButtonDimLayer.SetActive(true);
			Notification.instacne.PopNotification(4f,"GOOD JOB !, NEW LEVELS COMING SOON\nPLAY MORE AND CHALLENGE YOUR FRIENDS");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
