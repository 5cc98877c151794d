/*
 * Sets up the choice of Hostage mission and drives a push mechanic. The player alternates right
 * and left presses, and each accepted press sets the NavMeshAgent speed to navMeshSpeed. One
 * second later ResetNavMeshSpeed drops it to navMeshMinSpeed. clickFlipFlop enforces the
 * alternation: right is accepted only when it is true, left only when it is false. The chosen
 * mission is saved under the "Hostage" key, which EndLevelScoreManager reads for scoring.
 */
using UnityEngine;

public class SelectionScreenManager : MonoBehaviour
{

	[SerializeField]
	GameObject selectionCanvas;
	[SerializeField]
	GameObject playerCanvas;
	[SerializeField]
	GameObject playerGroup;
	[SerializeField]
	GameObject playerCanvesShoot;
	[SerializeField]
	GameObject playerCanvesPush;
	[SerializeField]
	GameObject pushCamera;
	[SerializeField]
	GameObject speedUpGameObject;
	[SerializeField]
	NavMeshAgent navMesh;

	bool clickFlipFlop;

	[SerializeField]
	float navMeshSpeed;
	[SerializeField]
	float navMeshMinSpeed;

	public static SelectionScreenManager instance;
	public bool speedUp;
	// Use this for initialization

	void Start()
	{
		instance=this;
		// Start overwrites any inspector values for both speeds.
		navMeshSpeed=0.8f;
		navMeshMinSpeed=0.3f;
		speedUp=false;
		clickFlipFlop=true;
	}
	void Update()
	{
		// Setting speedUp from outside raises both speeds once, in the next frame, and the flag is
		// cleared.
		if(speedUp)
		{
			speedUp=false;
			navMeshSpeed=1.2f;
			navMeshMinSpeed=0.5f;
		}
	}

	public void RightHandClicked()
	{
		if(clickFlipFlop)
		{
			navMesh.speed=navMeshSpeed;
			clickFlipFlop=false;
			Invoke("ResetNavMeshSpeed",1f);
		}
	}

	public void LeftHandClicked()
	{
		if(!clickFlipFlop)
		{
			navMesh.speed=navMeshSpeed;
			clickFlipFlop=true;
			Invoke("ResetNavMeshSpeed",1f);
		}
	}

	void ResetNavMeshSpeed()
	{
		// Cancels any other pending reset. With presses at 0 s and 0.5 s, the first reset at 1 s
		// also drops the one queued for 1.5 s.
		CancelInvoke("ResetNavMeshSpeed");
		navMesh.speed=navMeshMinSpeed;
	}

	public void PushCarMissionSelected()
	{
		Debug.Log("push");
		PlayerPrefs.SetInt("Hostage",2);//PUSH means Two	
		pushCamera.SetActive(true);
		playerCanvas.SetActive(true);
		selectionCanvas.SetActive(false);
		playerCanvesPush.SetActive(true);
		playerGroup.SetActive(false);
		playerCanvesShoot.SetActive(false);
		Notification.instacne.PopNotification(2 ,"Press Run Buttons to Bush the Car");
	}

	public void ShootTargetsMissionSelected()
	{
		PlayerPrefs.SetInt("Hostage",1);//Shoot means one
		playerCanvas.SetActive(true);
		// The minimum equals the default press speed, so resets no longer slow the agent in the
		// shoot mission.
		navMeshMinSpeed=0.8f;
		speedUpGameObject.SetActive(false);
		pushCamera.SetActive(false);
		selectionCanvas.SetActive(false);
		playerGroup.SetActive(true);
		playerCanvesShoot.SetActive(true);
	}
}
