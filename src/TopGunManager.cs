using UnityEngine;

public class TopGunManager : MonoBehaviour {


	#region Properties
	public GameObject[] soilders;
	#endregion

	#region Flow Methods
	// Use this for initialization
	void Start () 
	{
		PrepareScene();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	#endregion

	#region Tasks
	void PrepareScene()
	{
		// Gen.enemy picks the one soldier to activate, so it must index soilders.
		soilders[Gen.enemy].SetActive(true);
	}
	#endregion
}
