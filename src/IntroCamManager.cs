/*
 * Runs the intro camera. The objects in neededObjs stay hidden until ShowNeededObjs runs, either
 * after neededTime or from the skip button. That call starts the hostage push if one exists,
 * releases the time scale, shows the objects, disables this camera and starts the level timer.
 */
using UnityEngine;

public class IntroCamManager : MonoBehaviour {

    private Animator animator;
    public bool skipButtonClicked;
    public GameObject[] neededObjs;
    public float neededTime;
    public float newSpeed;

	// Use this for initialization
	void Start ()
    {
        for (int i = 0; i < neededObjs.Length; i++)
        {
            neededObjs[i].SetActive(false);
        }

        if (Gen.levelNumer == 3 ||
            Gen.levelNumer == 4 || Gen.levelNumer == 6)
            neededObjs[0].SetActive(false);

        Invoke("ShowNeededObjs", neededTime);
        Invoke("IncreaseSpeed", 20);
        skipButtonClicked = false;
        animator = this.GetComponent<Animator>();
        // A positive newSpeed slows the animation to 0.1 at first, and IncreaseSpeed applies
        // newSpeed after 20 seconds.
        if (newSpeed > 0)
            animator.speed = 0.1f;
        
    }

    // Update is called once per frame
    void Update ()
    {
        // Until the intro is skipped, the time scale is forced to 1 every frame, as if the player
        // were pressing.
        if (!skipButtonClicked)
        {
            TimeScaleManager.instance.timeScale = 1;
            TimeScaleManager.instance.isPlayerPresing = true;
        }

    }

    public void ShowNeededObjs ()
    {
        // Cancelling stops a second run when the skip button fires before the timer does.
        CancelInvoke("ShowNeededObjs");
        if (HostageTeamManager.instance)
        {
            HostageTeamManager.instance.SkipButtonClicked();
        }
        skipButtonClicked = true;
        TimeScaleManager.instance.isPlayerPresing = false;
        TimeScaleManager.instance.ResetMyTimeScale();
        for (int i  = 0; i < neededObjs.Length; i++)
        {
            if (neededObjs[i])
                neededObjs[i].SetActive(true);
        }
        this.gameObject.SetActive(false);
        TimeManager.instance.StartTimer();
    }

    private void IncreaseSpeed()
    {
        if (newSpeed > 0)
        {
            animator.speed = 0.5f;
            animator.speed = newSpeed;
        }
    }
}
