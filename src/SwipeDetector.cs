/*
 * Turns a mouse press and release into a swipe and uses it to drive scene objects. Each frame,
 * Update calls Swipe. Swipe stores the press position and, on release, measures the drag, decides
 * whether it is long, and classifies its direction. Long up and down swipes change the intro
 * player's nav agent speed, camera and time scale. Long left and right swipes act on the gauntlet
 * player.
 */
using UnityEngine;

public class SwipeDetector : MonoBehaviour 
{

	Vector2 firstPressPos;
	Vector2 secondPressPos;
	Vector2 currentSwipe;
	
	int screenW;
	int screenH;
	
	int swipeXLength;
	int swipeYLength;
	
	bool isSwipeLong;
	
	void Start()
	{
		swipeXLength = swipeYLength = 0;
		isSwipeLong = false;
		
		// Screen size is read once, so the long-swipe thresholds in Swipe use the size at start.
		screenH = Screen.height;
		screenW = Screen.width;
	}
	
	void Update()
	{
		Swipe ();

		if(isSwipeLong)
			Debug.Log("Long Swipe");
		else
			Debug.Log("Short Swipe");
		
	}


	/// <summary>
	/// trigger_6 carries a recognised down swipe into the Trigger 6 handling below. trigger_6_Once
	/// lets the stop at Trigger 6 happen only on the first release there.
	/// </summary>
	bool trigger_6 = false;
	bool trigger_6_Once = true;

	public void Swipe()
	{
		if (Input.GetMouseButtonDown(0))
		{
			firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			swipeXLength = (int)Mathf.Abs(secondPressPos.x - firstPressPos.x);
			swipeYLength = (int)Mathf.Abs(secondPressPos.y - firstPressPos.y);

			// A swipe is long if either axis spans a quarter of the screen. On a 1920x1080 screen,
			// a 500 px horizontal drag passes (500 >= 480), while a 400x200 drag does not.
			if( swipeXLength >= screenW/4 || swipeYLength >= screenH/4)
				isSwipeLong = true;
			else
				isSwipeLong = false;
			
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			// After normalising, up and down need |x| < 0.5 and left and right need |y| < 0.5, so
			// a swipe must be within about 30 degrees of the axis. Each matched branch clears
			// isSwipeLong, so later branches skip it on the same release.
			currentSwipe.Normalize();

			//swipe upwards
			if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && isSwipeLong)
			{ 
				isSwipeLong = false;
				Debug.Log("up swipe");
				if(DesertStreetShootIntroPlayerManager.instance)
				{
					if(DesertStreetShootIntroPlayerManager.instance.triggerName == "Trigger 2")
					{
						DesertStreetShootIntroPlayerManager.instance.navMeshAgent.speed = 2.3f;
						DesertStreetShootIntroPlayerManager.instance.upperArrow.gameObject.SetActive(false);

						TimeScaleManager.instance.MakeTimeScaleNormal();
						// Normal time lasts 3.5 s here, then ResetTimeScale hands control back to
						// TimeScaleManager.
						Invoke("ResetTimeScale", 3.5f);
					}
					else if(DesertStreetShootIntroPlayerManager.instance.triggerName == "Trigger 4")
					{
						DesertStreetShootIntroPlayerManager.instance.navMeshAgent.speed = 0.8f;
						DesertStreetShootIntroPlayerManager.instance.upperArrow.gameObject.SetActive(false);
						TimeScaleManager.instance.MakeTimeScaleNormal();
						Invoke("ResetTimeScale", 2.5f);
					}
					else if(DesertStreetShootIntroPlayerManager.instance.triggerName == "Trigger 8")
					{
						DesertStreetShootIntroPlayerManager.instance.navMeshAgent.speed = 0.8f;
						DesertStreetShootIntroPlayerManager.instance.upperArrow.gameObject.SetActive(false);
						TimeScaleManager.instance.MakeTimeScaleNormal();
						Invoke("ResetTimeScale", 2.5f);
					}
					else
					{
						DesertStreetShootIntroPlayerManager.instance.navMeshAgent.speed = 0.3f;
					}
				}
			}
			//swipe down
			if(DesertStreetShootIntroPlayerManager.instance)
			if(DesertStreetShootIntroPlayerManager.instance.triggerName == "Trigger 6" && trigger_6_Once)
			{
				DesertStreetShootIntroPlayerManager.instance.navMeshAgent.speed = 0;
				trigger_6_Once = false;
			}

			if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && isSwipeLong)
			{
				isSwipeLong = false;
				trigger_6 = true;
			}

			// The camera lowers only if the manager is still at Trigger 6, and the flag is cleared
			// either way.
			if(trigger_6)
			{
				if(DesertStreetShootIntroPlayerManager.instance)
				if(DesertStreetShootIntroPlayerManager.instance.triggerName == "Trigger 6")
				{
					DesertStreetShootIntroPlayerManager.instance.DownMyCam();
					DesertStreetShootIntroPlayerManager.instance.navMeshAgent.speed = 0.5f;
				}
				Debug.Log("down swipe");
				trigger_6 = false;
			}
			
			//swipe left
			if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && isSwipeLong)
			{
				isSwipeLong = false;
				Debug.Log("left swipe");
				if(GunGantletPlayerMovement.instance)
				{
					// A swipe matching the requested direction clears the gauntlet player. Any
					// other direction only prints.
					if(GunGantletPlayerMovement.instance.dir == "Left")
					{
						GunGantletPlayerMovement.instance.Clear();
					}
					else
					{
						print ("Shake");
					}
				}
			}
			
			//swipe right
			if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && isSwipeLong)
			{
				isSwipeLong = false;
				if(GunGantletPlayerMovement.instance)
				{
					if(GunGantletPlayerMovement.instance.dir == "Right")
					{
						GunGantletPlayerMovement.instance.Clear();
						Debug.Log("Right swipe");
					}
					else
					{
						print ("Shake");
					}
				}
			}
		}
		
		
	}

	/// <summary>
	/// Target of the delayed Invoke calls in the up-swipe branch.
	/// </summary>
	void ResetTimeScale()
	{
		TimeScaleManager.instance.ResetMyTimeScale();
	}
	
}
