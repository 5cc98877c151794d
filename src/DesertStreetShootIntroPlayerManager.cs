/*
 * Drives the intro player's agent toward target every frame and reacts to named triggers along the
 * route. Triggers 1 to 8 change speed, show the door prompt or swipe arrows, enable the swipe
 * detector, and swap the time-scale button textures for crawling. Trigger 9 hands over to
 * thirdSoldier. Reaching Target turns on neededObjs and destroys the whole hierarchy.
 */
using UnityEngine;

public class DesertStreetShootIntroPlayerManager : MonoBehaviour {

    public GameObject thirdSoldier;
    public Camera myCam;
    public GameObject crawlObj;
    public GameObject[] neededObjs;
    public GameObject doorSprite;
    public GameObject upperArrow;
    public GameObject lowerArrow;
    public GameObject cam;
    public Transform camButtonPos;
    public UITexture timeScaleButtonL;
    public UITexture timeScaleButtonR;
    public Texture CrawelTexture;
    Texture defultTexture;
    public Transform target;
    public SwipeDetector swipeDetector;
    public NavMeshAgent navMeshAgent;
    /// <summary>
    /// Static handle set in Awake, so other scripts can call ReSetMyValues or DownMyCam.
    /// </summary>
    public static DesertStreetShootIntroPlayerManager instance;
    Vector3 oldCamPos;

    public string triggerName;
	// Use this for initialization
    

    public DesertStreetShootIntroPlayerManager()
    {
       
    }

    void Awake()
    {
        instance = this;
        // The camera's local position is saved before anything moves it; Trigger 7 returns the
        // camera to it after a crawl.
        oldCamPos = cam.transform.localPosition;
    }

	void Start () {
        navMeshAgent = gameObject.GetComponent<NavMeshAgent>();
        defultTexture = timeScaleButtonL.mainTexture;
        defultTexture = timeScaleButtonR.mainTexture;
    }
	
	// Update is called once per frame
	void Update () {
        // Setting the destination every frame lets the agent follow target if it moves.
        navMeshAgent.SetDestination(target.position);
	}

    void OnTriggerEnter(Collider other)
    {
        switch (other.name)
        {
            case "Trigger 1":
                doorSprite.SetActive(true);
                navMeshAgent.speed = 0;
                // triggerName holds the last trigger passed; Trigger 7, Trigger 9 and Target leave
                // it unchanged.
                triggerName = other.transform.name;
                break;

            case "Trigger 2":
                upperArrow.SetActive(true);
                navMeshAgent.speed = 0.35f;
                swipeDetector.enabled = true;
                triggerName = other.transform.name;
                break;

            case "Trigger 3":
                ReSetMyValues();
                triggerName = other.transform.name;
                break;

            case "Trigger 4":
                upperArrow.SetActive(true);
                navMeshAgent.speed = 0.1f;
                swipeDetector.enabled = true;
                triggerName = other.transform.name;
                break;

            case "Trigger 5":
                ReSetMyValues();
                triggerName = other.transform.name;
                break;

            case "Trigger 6":
                // Crawl section: both buttons show CrawelTexture, and the agent stops until other
                // code restores its speed.
                timeScaleButtonL.mainTexture = CrawelTexture;
                timeScaleButtonR.mainTexture = CrawelTexture;
                swipeDetector.enabled = true;
                swipeDetector.gameObject.SetActive(true);
                lowerArrow.SetActive(true);
                navMeshAgent.speed = 0;
                triggerName = other.transform.name;
                break;

            case "Trigger 7":
                // Both buttons get defultTexture, which Start took from the right button's
                // texture.
                timeScaleButtonL.mainTexture = defultTexture;
                timeScaleButtonR.mainTexture = defultTexture;
                swipeDetector.enabled = false;
                lowerArrow.SetActive(false);
                cam.transform.localPosition = oldCamPos;
                myCam.fieldOfView = 60;
                crawlObj.SetActive(false);
                ReSetMyValues();
                break;

            case "Trigger 8":
                swipeDetector.enabled = true;
                swipeDetector.gameObject.SetActive(true);
                upperArrow.SetActive(true);
                swipeDetector.enabled = true;
                navMeshAgent.speed = 0.1f;
                triggerName = other.transform.name;
                break;

            case "Trigger 9":
                swipeDetector.enabled = false;
                swipeDetector.gameObject.SetActive(false);
                upperArrow.SetActive(false);
                ReSetMyValues();
                gameObject.SetActive(false);
                // thirdSoldier is activated before MoveToTarget(1) is called on
                // ThirdSoldierManager.instance.
                thirdSoldier.SetActive(true);
                ThirdSoldierManager.instance.MoveToTarget(1);
                break;

            case "Target":
                ShowPlayer();
                break;
            
        }
    }

    public void ShowPlayer()
    {
        for (int i = 0; i < neededObjs.Length; i++)
        {
            neededObjs[i].SetActive(true);
        }
        // Destroying transform.root removes this object together with its whole hierarchy.
        Destroy(transform.root.gameObject);
    }

    public void ReSetMyValues()
    {
        // Speed 5.5 restores movement after the slowed or stopped sections and hides the upper
        // arrow.
        navMeshAgent.speed = 5.5f;
        upperArrow.SetActive(false);
    }

    public void DownMyCam()
    {
        // Pairs with Trigger 7, which restores the saved position and a 60 degree field of view.
        cam.transform.localPosition = camButtonPos.localPosition;
        crawlObj.SetActive(true);
        myCam.fieldOfView = 40;
    }
}
