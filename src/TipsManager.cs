/*
 * Manages tutorial tips and arrows. On start it shows the first arrow, then hides every tip after
 * 4 seconds and every arrow after 7 seconds. ShowTip can bring back a single tip through the
 * static intance.
 */
using UnityEngine;

public class TipsManager : MonoBehaviour {

	#region Properties
	public GameObject[] tips;
	public GameObject[] arrows;


	public static TipsManager intance;
	#endregion

	#region FlowMethods
	void Awake()
	{
		intance = this;
	}
	// Use this for initialization
	void Start () 
	{
		// Both arrays must be non-empty before arrows[0] is read; a null first entry is skipped.
		if (tips.Length != 0 && arrows.Length != 0) {
			if (arrows [0]) {
				
				arrows [0].SetActive (true);
			}
		}
		Invoke ("HideAllTips", 4);
		Invoke ("HideAllArrows", 7);
	}
		
	
	// Update is called once per frame
	void Update () {
	
	}
	#endregion

	#region Tasks
	public void ShowTip(int index)
	{
		// The parent is activated too, because a child stays invisible while its parent is
		// inactive. HideAllTips turns both off again.
		tips [index].transform.parent.gameObject.SetActive (true);
		tips [index].SetActive (true);
	}
	#endregion

	#region Invoked Methods

	void HideAllTips()
	{
		for (int i = 0; i < tips.Length; i++) {
			tips [i].transform.parent.gameObject.SetActive (false);
			tips [i].SetActive (false);
		}
	}
	void HideAllArrows()
	{
		for (int i = 0; i < arrows.Length; i++) {
			if (arrows [i]) {
				arrows [i].SetActive (false);
			}
		}
	}
	#endregion

	#region Button CallBacks
	public void LoadMainMenu()
	{
		Application.LoadLevel ("Main Menu");
	}
	#endregion
}
