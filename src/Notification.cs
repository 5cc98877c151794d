/*
 * Shows one timed message at a time. PopNotification drops requests while a message is up. The
 * coroutine sets the text, triggers the open animation, waits, triggers close and clears the text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI ;

public class Notification : MonoBehaviour {

	
	private Animator selfAnim ;

	bool beingDisplayed ;

	Text selfText ;

	public static Notification instacne ;

	void Awake(){
		instacne = this ;
		selfAnim = GetComponent<Animator>() ;
		// Needs a child named "message" that has a Text component.
		selfText = transform.FindChild("message").GetComponent<Text>();
	}

	public void PopNotification(float time , string messageToShow){
		if ( !beingDisplayed){
			StartCoroutine(PopNotificationByTime( time, messageToShow)) ;
		}
	}

   
	IEnumerator PopNotificationByTime(float time , string messageToShow){

		selfText.text = messageToShow ;
		beingDisplayed = true ;		

		selfAnim.SetTrigger("open");	


		yield return new WaitForSeconds(time);

		selfAnim.SetTrigger("close");	

		selfText.text = string.Empty ;

		beingDisplayed = false ;
	}


}
