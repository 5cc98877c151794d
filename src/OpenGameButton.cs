/*
 * Counts clicks. From the second click on, it activates objectToActive. With open set, it also
 * writes 1500 to PlayerEXP, which PlayerDB ranks as 6.
 */
using UnityEngine;

public class OpenGameButton : MonoBehaviour {

	[SerializeField]
	private bool open ;
	[SerializeField]
	private int counter;

	[SerializeField]
	private GameObject objectToActive ;

	void Start () {
		counter = 0 ;
	}
	
	void Update () {
	
	}

	public void ButtonClicked () {
		counter ++;
		if (counter >= 2) {
			objectToActive.SetActive(true);
		}
		if (counter >=2 && open == true){
			PlayerPrefs.SetInt("PlayerEXP" , 1500);
			print ("Done");
		}
	}
}
