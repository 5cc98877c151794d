using UnityEngine;

public class TimeScaleInput : MonoBehaviour {

	#region Flow Methods
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	#endregion


	public void OnMouseDown()
	{

	}

	void ResetMyTimeScale()
	{
	
	}
}
