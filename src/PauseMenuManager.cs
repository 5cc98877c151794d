/*
 * Pauses gameplay by zeroing Time.timeScale, stopping the level timer and hiding the joystick.
 * Resume, home and retry each act after a short delay.
 */
using UnityEngine;
using System.Collections;

public class PauseMenuManager : MonoBehaviour {


	public GameObject pauseMenu ;

	[SerializeField]
	private GameObject moveJoystickObj;

	void Start () {
	
	}
	
	void Update () {
	
		
	}

	public void PauseButtonClicked () {
		Time.timeScale = 0 ;
		TimeManager.instance.StopTimer();
		pauseMenu.SetActive(true);
		moveJoystickObj.SetActive(false);
	}

	public void XButtonClicked () {
		// timeScale is restored before the coroutine starts because WaitForSeconds counts scaled
		// time and would never finish at 0. The home and retry buttons need the same order.
		Time.timeScale = 1;
		StartCoroutine(XButtonClickedC()) ;
	}

	public void HomeButtonClicked () {
		Time.timeScale = 1;
		StartCoroutine(HomeButtonClickedC()) ;
	}

	public void RetryButtonClicked () {
		Time.timeScale = 1;
		StartCoroutine(RetryButtonClickedC()) ;
	}


	IEnumerator XButtonClickedC (){
		yield return new WaitForSeconds(0.5f) ;
		Time.timeScale = 1 ;
		// Level 5 resumes the hostage timer instead of the normal one.
		if (Gen.levelNumer == 5)
			TimeManager.instance.StartHostageTimer();
		else
			TimeManager.instance.StartTimer();
		pauseMenu.SetActive(false);
		moveJoystickObj.SetActive(true);
	}

	IEnumerator HomeButtonClickedC () {
		yield return new WaitForSeconds(0.8f) ;
		Time.timeScale = 1 ;
		Application.LoadLevel("Main Menu");
	}

	IEnumerator RetryButtonClickedC () {
		yield return new WaitForSeconds(0.8f) ;
		Time.timeScale = 1 ;
		Application.LoadLevel(Application.loadedLevel) ;
	}


}
