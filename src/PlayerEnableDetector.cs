/*
 * Each time the object is enabled, it restores the normal time scale through TimeScaleManager
 * after 0.34 seconds.
 */
using UnityEngine;

public class PlayerEnableDetector : MonoBehaviour {


	public AudioClip startSound ;
	
	void Start () {
	

	
	}
	
	void OnEnable () {
		Invoke("MakeTimeScaleNormal",0.34f);	
	}
	void MakeTimeScaleNormal () {
		TimeScaleManager.instance.MakeTimeScaleNormal();
	}
	
	void Update () {
	
	}
}
