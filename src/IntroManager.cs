/*
 * Three seconds after Awake, enables every ArmerController and sends the camera a
 * RetargetToMilatryCar message.
 */
using UnityEngine;

public class IntroManager : MonoBehaviour 
{
    public GameObject camera;
    public ArmerController[] armerControllers;

    void Awake ()
    {
        Invoke("RetargerCamerToMilatryCar", 3);
    }

	// Update is called once per frame
	void Update () {
	
	}


    private void RetargerCamerToMilatryCar ()
    {
        for (int i = 0; i < armerControllers.Length; i++)
        {
            armerControllers[i].enabled = true;
        }
        // SendMessage calls the method by that name on each script attached to the camera object.
        camera.SendMessage("RetargetToMilatryCar");
    }
}
