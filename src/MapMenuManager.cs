/*
 * Each time the map is enabled, it unlocks the level buttons up to the player's rank and dims the
 * rest.
 */
using UnityEngine;
using CnControls;
using UnityEngine.UI ;

public class MapMenuManager : MonoBehaviour {
	public Animator[] Knob ;
	public Button[] LevelButton ;
	[SerializeField]
	private Image[] LevelButtonImage ;

	int playerRank ;
	Color dimmedColor;
	[SerializeField]
	private GameObject cantEnterUI ;
	
	void OnEnable () {

		PrepeareMyLocks();
	}
	
	void Start () {
		
	}
	
	  void Update () {
	 
	}
	 void PrepeareMyLocks() {		
		playerRank = PlayerDB.instance.GetPlayerRank() ;
		
		print("playerEXP: " + PlayerDB.instance.GetPlayerCurrentEXP());
		print("playerEXP prefs : " + PlayerPrefs.GetInt("PlayerEXP") );
		print("rank: " + PlayerDB.instance.GetPlayerRank() ) ;
		
		// Enables indices 0 through playerRank, so Knob and LevelButton need playerRank + 1
		// entries, which is seven at rank 6.
		for ( int k = 0 ; k <= playerRank ; k ++) {	
			Knob[k].enabled = true ;			
			LevelButton[k].enabled = true ;
			
		}
		// Buttons above the rank are disabled and drawn at 30% alpha, working down from index 6.
		// Example: rank 2 locks 6, 5, 4 and 3.
		for (int z = 6 ; z > playerRank ; z --) {
			LevelButton[z].enabled = false ;			
			dimmedColor = LevelButtonImage[z].color;
			dimmedColor.a = 0.3f;
			LevelButtonImage[z].color = dimmedColor;
		}
		
	}
	/// <summary>
	/// Writes 1 to the prefs keys Locks0, Locks1 and Locks2.
	/// </summary>
	void OpenAllLevels () {
		for (int t = 0 ; t < 3 ; t ++) {
			PlayerPrefs.SetInt("Locks" + t,1);
		}
	}
}
