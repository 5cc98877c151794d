/*
 * Runs a timed tutorial sequence: each step shows a notification, enables the next control, then
 * schedules the next step or a hide step with Invoke. Some steps chain on their own, while the
 * public Show methods are called from elsewhere when the player finishes an action. The hide steps
 * switch off messageBox and a fixed slot of messages, so that array needs at least nine entries.
 * Invoke finds methods by their string names, so renaming any scheduled method silently breaks the
 * chain.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    [SerializeField] GameObject moveJoystickObj;
    [SerializeField] GameObject fireButton;

    [SerializeField] GameObject relaodButton;

    [SerializeField] GameObject zoomingButton;

    [SerializeField] GameObject messageBox;

    [SerializeField] GameObject[] wayPointSystemObjs;

    [SerializeField] GameObject handObj;

	[SerializeField] GameObject rotateJoystickObj;

    [SerializeField] GameObject lastTarget;

    [SerializeField] GameObject skipButton;
    public GameObject[] messages;

    int index;

    public bool tutorialEnd;

    public static TutorialManager instance;


    /// <summary>
    /// Sets the saved TutorialEnd flag to 0 on first run; only a stored value of 1 shows the skip
    /// button and sets tutorialEnd.
    /// </summary>
    private void Awake()
    {
        if(!PlayerPrefs.HasKey("TutorialEnd"))
        {
            PlayerPrefs.SetInt("TutorialEnd",0);
        }

        if (PlayerPrefs.GetInt("TutorialEnd") == 1)
        {
            skipButton.SetActive(true);
            tutorialEnd = true;
        }
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
       
        // The two-second delay gives the scene time to load before the first notification appears.
        Invoke("ShowFirstMessage", 2f);
	
    }

	// Update is called once per frame
	void Update()
	{

	}

	void ShowFirstMessage()
	{

        // Scheduled before the popup so the welcome message hides after three seconds and the
        // sequence moves on.
        Invoke("HideMessages", 3f);

        Notification.instacne.PopNotification(3f, "Welcome to the warrior competition game Please follow the instructions to complete the tutorial");
	

	}

	public void ShowSecoundMessage()
	{

		Notification.instacne.PopNotification(3f, "Use the joystick and move to the blue waypoints");

		moveJoystickObj.SetActive(true);

	}

	/// <summary>
	/// Hides every message, then counts its own calls in index.
	/// </summary>
	void HideMessages()
	{
        
		messageBox.SetActive(false);

        for (int i = 0; i < messages.Length; i++)
		{
			messages[i].SetActive(false);

		}

        index++;

        // Only the first call, from ShowFirstMessage, moves on to the movement step; later calls
        // just hide.
        if (index==1)
        {
            Invoke("ShowSecoundMessage", 2f);
            
        }

	}

    void ShowMessageBox()
    {
        messageBox.SetActive(true);
    }

   public void ShowTheWayPointSystem()
    {
        for (int i = 0; i < wayPointSystemObjs.Length; i++)
		{
			wayPointSystemObjs[i].SetActive(true);

		}
    }

    /// <summary>
    /// Hides only slot 1 of wayPointSystemObjs, so that array needs at least two entries.
    /// </summary>
    public void HideArrowPointSystem()
    {
        wayPointSystemObjs[1].SetActive(false);
    }


    public void ShowRotateMessage()
	{
        handObj.SetActive(true);

        Notification.instacne.PopNotification(3f,"Swipe to rotate");

        rotateJoystickObj.SetActive(true);

        Invoke("HideRotateMessage",2f);

	}

	/// <summary>
	/// Ends the rotate step, then chains on after one second to the waypoint prompt.
	/// </summary>
	public void HideRotateMessage()
    {
        handObj.SetActive(false);

        messages[2].SetActive(false);

		messageBox.SetActive(false);


		Invoke("ShowGotoTheWayPointsMessages",1f);

	}

    void ShowGotoTheWayPointsMessages()
    {
		Notification.instacne.PopNotification(3f, "Great Work! Now follow the arrow"); 

        Invoke("HideGoToMessage",2f);
	}

	void HideGoToMessage()
	{
		messageBox.SetActive(false);

		messages[3].SetActive(false);
	}

	/// <summary>
	/// Turns off the movement joystick so the player stays still while aiming at the target.
	/// </summary>
	public void ShowShootTheTarget()
	{
		moveJoystickObj.SetActive(false);

		Notification.instacne.PopNotification(3f, "Aim and shoot the Target By Clicking on Fire Button");


		fireButton.SetActive(true);

        Invoke("HideShootTheTargetMessage",2f);

	}

	void HideShootTheTargetMessage()
	{
		messageBox.SetActive(false);

		messages[4].SetActive(false);
	}


	public void ShowGreatShootingMessage()
	{
	
        Notification.instacne.PopNotification(2f,"Perfect shot");

        Invoke("HideGreatShootingMessage",1f);

	}

	/// <summary>
	/// Hides slot 5, then waits three seconds before introducing the zoom button.
	/// </summary>
	public void HideGreatShootingMessage()
	{
		messageBox.SetActive(false);

		messages[5].SetActive(false);

        Invoke("ShowZoomingMessage",3f);

	}

    void ShowZoomingMessage()
    {
        Notification.instacne.PopNotification(3f, "Toggle your scope by clicking on zoom button");

        zoomingButton.SetActive(true);

        Invoke("HideZommingMessage",2f);
    }

	void HideZommingMessage()
	{
		messageBox.SetActive(false);

		messages[6].SetActive(false);
	}


	/// <summary>
	/// The reload button stays visible; HideRelaodMessage is called from elsewhere to go on to the
	/// final step.
	/// </summary>
	public void ShowRelaodMessage()
	{
		Notification.instacne.PopNotification(3f, "Now reload the gun by pressing reload button");


		relaodButton.SetActive(true);
		
	}

    public void HideRelaodMessage()
    {
      
		messageBox.SetActive(false);

		messages[7].SetActive(false);

        Invoke("ShowEndTutorialMessage",1f);
    }

    public void ShowEndTutorialMessage()
    {
      
		Notification.instacne.PopNotification(3f, "Toggle and shoot the target to end the tutorial");

        Invoke("HideEndTutorialMessage",3f);
    }

    /// <summary>
    /// Activating lastTarget starts the last task; hitting it is expected to lead to
    /// ShowTutorialEnd.
    /// </summary>
    void HideEndTutorialMessage()
    {
		
		messageBox.SetActive(false);

		messages[8].SetActive(false);

        lastTarget.SetActive(true);
    }

    public void ShowTutorialEnd()
    {

        Notification.instacne.PopNotification(3f, "Great job you successfully finished the tutorial");

        Invoke("LoadMainMenu",2f);
    }

    void LoadMainMenu()
    {
        // The scene is loaded by its name, so it must match a scene name in the build settings.
        Application.LoadLevel("Main Menu");
    }

}
