/*
 * Holds a message string set in the inspector and hands it out through GetMsg.
 */
using UnityEngine;

public class NotifyMessage : MonoBehaviour {

	[SerializeField]
	private string msg ;



	void Start () {
		
	}
	
	
	void Update () {
	
	}    

	public string GetMsg (){
		return msg ;
	}
}
