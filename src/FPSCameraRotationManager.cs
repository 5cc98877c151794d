/*
 * Tracks whether this object is inside the trigger volumes named "Up R" and "Down R", and exposes
 * the upR and downR flags through a static instance for other scripts to read.
 */
using UnityEngine;

public class FPSCameraRotationManager : MonoBehaviour
{
    public bool upR;
    public bool downR;
   
    public static FPSCameraRotationManager instance;

    // Use this for initialization
    void Awake()
    {
        instance = this;

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // Names are matched exactly, so any other collider leaves both flags unchanged.
        switch (other.transform.name)
        {
            case "Down R":
                downR = true;
                break;

            case "Up R":
                upR = true;
                break;


        }
    }

    void OnTriggerExit(Collider other)
    {
        switch (other.transform.name)
        {
            case "Down R":
                downR = false;
                break;


            case "Up R":
                upR = false;
                break;
        }
    }
}
