/*
 * Carries only empty Unity message handlers, so attaching it adds no behaviour.
 */
using UnityEngine;

public class MapButtonsCtrl : MonoBehaviour {


	void OnEnable () {	
	}
	
	void OnDisable () {
	}


	void Start () {
		

	}

	void Update () {

	}

}
