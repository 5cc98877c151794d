/*
 * Drives the player along a nav mesh toward target and reacts to named trigger zones. Left and
 * Right zones nearly halt the agent, stop the position tween and hide the time-scale buttons.
 * Leaving any trigger calls Clear, which restores the time scale, the buttons and the tween speed.
 * The two end zones either reveal follow-up objects or hand over to the third soldier, and both
 * disable this object.
 */
using UnityEngine;

public class GunGantletPlayerMovement : MonoBehaviour
{
    public GameObject thirdSoldier;
    public GameObject thirdSoldierCam;
    public GameObject swipeLeftObj;
    public GameObject swipeRightObj;
    public GameObject timeScaleButtonL;
    public GameObject timeScaleButtonR;
    public TextMesh textMeshMessage;
    public Transform target;
    public NavMeshAgent navMeshAgent;
    public string dir;

    public static GunGantletPlayerMovement instance;
    public GameObject[] neededObjs;
    public PostionTweenManager postionTweenManager;
    private int leftCounter;
    // Use this for initialization
    void Awake ()
    {
        instance = this;
    }

    void Start ()
    {
        navMeshAgent = this.gameObject.GetComponent<NavMeshAgent>();
        TimeScaleManager.instance.GrapNavMeshAgentToggle(navMeshAgent, 3.5f, 1.0f);
    }
    
    // Update is called once per frame
    void Update ()
    {
        // Setting the destination every frame keeps the agent following target even while target
        // moves.
        navMeshAgent.SetDestination(target.position);
    }

    void OnTriggerEnter(Collider other)
    {
        switch (other.transform.name)
        {
            case "Left Trigger":
                timeScaleButtonL.SetActive(false);
                timeScaleButtonR.SetActive(false);
                postionTweenManager.speed = 0;
                // leftCounter counts every Left entry. Each entry slows the agent, but only the
                // first two show the "Swipe Left" prompt, because later ones return before it.
                leftCounter++;
                navMeshAgent.speed = 0.1f;
                dir = "Left";
                if (leftCounter > 2)
                    return;
                textMeshMessage.text = "Swipe Left";
                textMeshMessage.gameObject.SetActive(true);
                swipeLeftObj.SetActive(true);
                break;

            case "Right Trigger":
                timeScaleButtonL.SetActive(false);
                timeScaleButtonR.SetActive(false);
                postionTweenManager.speed = 0;
                navMeshAgent.speed = 0.1f;
                dir = "Right";
                break;

            case "Last Point":
                ShowTheNeededObjs();
                // Disabling the object stops Update, so the agent gets no further destinations.
                this.gameObject.SetActive(false);
                break;

            case "Last Maze Trigger":
                thirdSoldier.SetActive(true);
                thirdSoldierCam.SetActive(true);
                ThirdSoldierManager.instance.move = true;
                this.gameObject.SetActive(false);
                break;
        }
    }

    void OnTriggerExit (Collider other)
    {
        // Clear runs on leaving any trigger, not only the Left and Right zones.
        Clear();
        switch (other.transform.name)
        {
            case "Left Trigger":
            case "Right Trigger":
                dir = string.Empty;
                break;
                
        }
    }

    public void Clear ()
    {
        print("GunGantletPlayerMovement.Clear()");
        TimeScaleManager.instance.ResetMyTimeScale();
        ActivateTimeScaleButton();
        postionTweenManager.speed = 0.0025f;
        // Full speed 5.5 comes back only when exactly six Left entries have happened; otherwise
        // the agent keeps the 0.1 set by the last Left or Right zone.
        if(leftCounter == 6)
            navMeshAgent.speed = 5.5f;
        if(swipeLeftObj)
            swipeLeftObj.SetActive(false);
        if(swipeRightObj)
            swipeRightObj.SetActive(false);
        textMeshMessage.gameObject.SetActive(false);
    }

    public void ShowTheNeededObjs ()
    {
        for(int i = 0; i < neededObjs.Length; i++)
        {
            neededObjs[i].SetActive(true);
        }
    }

    private void ActivateTimeScaleButton ()
    {
        timeScaleButtonL.SetActive(true);
        timeScaleButtonR.SetActive(true);
    }
}
