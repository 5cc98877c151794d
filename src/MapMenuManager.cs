using UnityEngine;
using CnControls;
using UnityEngine.UI ;

public class MapMenuManager : MonoBehaviour {
	public Animator[] Knob ;
	public Button[] LevelButton ;
	[SerializeField]
	private Image[] LevelButtonImage ;

	int i ;
	Color aa;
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
		i = PlayerDB.instance.GetPlayerRank() ;
		
		print("playerEXP: " + PlayerDB.instance.GetPlayerCurrentEXP());
		print("playerEXP prefs : " + PlayerPrefs.GetInt("PlayerEXP") );
		print("rank: " + PlayerDB.instance.GetPlayerRank() ) ;
		
		for ( int k = 0 ; k <= i ; k ++) {	
			Knob[k].enabled = true ;			
			LevelButton[k].enabled = true ;
			
		}
		for (int z = 6 ; z > i ; z --) {
			LevelButton[z].enabled = false ;			
			aa = LevelButtonImage[z].color;
			aa.a = 0.3f;
			LevelButtonImage[z].color = aa;
		}
		
	}
	void OpenAllLevels () {
		for (int t = 0 ; t < 3 ; t ++) {
			PlayerPrefs.SetInt("Locks" + t,1);
		}
	}
}
