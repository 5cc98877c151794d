/*
 * Plays the main menu's opening sequence after a trigger entry. The fan stops, the camera zooms
 * in, two materials fade in, the screen glitches four times, and then the map appears and this
 * camera object is destroyed.
 */
using UnityEngine;

public class MainMenuCamraManager : MonoBehaviour
{
    public FanRotate fanRotate;
    private Camera camera;
    public Material jordanMat;
    public Material targetMat;
    public GameObject screenGlitch;
    public GameObject map;

    private float alpha;


    private int count;
    private bool allowApha = true;
	// Use this for initialization
	void Start ()
    {
        camera = this.gameObject.GetComponent<Camera>();

        // Both materials start fully transparent, and only their alpha changes afterwards.
        jordanMat.color = new Color(jordanMat.color.r, jordanMat.color.g, jordanMat.color.b, 0);
        targetMat.color = new Color(targetMat.color.r, targetMat.color.g, targetMat.color.b, 0);
	}
	
	// Update is called once per frame
	void Update ()
    {

	
	}

    void OnTriggerEnter ()
    {
        print("Done");
        fanRotate.speed = 0;
        InvokeRepeating("ZoomIn", 1, 0.01f);
    }

    void ZoomIn ()
    {
        // The field of view drops 0.1 per call until it reaches 23 or less; starting from 60, that
        // takes about 370 calls.
        if (camera.fieldOfView <= 23)
        {
            // allowApha makes sure the fade and the glitch start only once.
            if (allowApha)
            {
                InvokeRepeating("ShowJordan", 1, 0.01f);
                allowApha = false;
                CancelInvoke("ZoomIn");
                Invoke("StartGlitch", 1);
            }
        }
        else
            camera.fieldOfView -= 0.1f;
    }

    void ShowJordan ()
    {
        // Alpha rises 0.009 per call, so it passes 1 on the 112th call.
        alpha += 0.009f;
        jordanMat.color = new Color(jordanMat.color.r, jordanMat.color.g, jordanMat.color.b, alpha);
        targetMat.color = new Color(targetMat.color.r, targetMat.color.g, targetMat.color.b, alpha);
        if (alpha > 1)
            CancelInvoke("ShowJordan");
    }

    void ShowScreeGlitch ()
    {
        count++;
        print("ShowScreeGlitch");
        screenGlitch.SetActive(true);
        Invoke("HideScreeGlitch", 0.2f);
        // On the fourth call the glitch is hidden at once, the repeats stop, and the map is shown
        // 2 seconds later.
        if (count >= 4)
        {
            screenGlitch.SetActive(false);
            CancelInvoke("ShowScreeGlitch");
            Invoke("ShowMap", 2);
        }
    }

    void HideScreeGlitch ()
    {
        screenGlitch.SetActive(false);
    }

    void StartGlitch ()
    {
        InvokeRepeating("ShowScreeGlitch", 0, 0.7f);
    }

    void ShowMap ()
    {
        map.SetActive(true);
        Destroy(this.gameObject);
    }
}
