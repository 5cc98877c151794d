using UnityEngine;

public class Tip : MonoBehaviour {

	#region Propeties
	public GameObject crossObj;

	#endregion
	#region Flow Methods
	/// <summary>
	/// Hides the cross each time a tip appears.
	/// </summary>
	void OnEnable()
	{
		if (crossObj) {
			crossObj.SendMessage ("HideCross");
		}
	}
	void OnDisable()
	{
	

	}
	// Update is called once per frame
	void Update () 
	{
	
	}
	#endregion
}
