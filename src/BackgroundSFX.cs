/*
 * Plays the attached AudioSource after StartAudio is called. The start time is picked by
 * Gen.levelNumer, and the once flag keeps Update from restarting playback on later frames.
 */
using UnityEngine;

public class BackgroundSFX : MonoBehaviour {

    AudioSource au;
    bool startAudio;
    bool once;
	// Use this for initialization
	void Start () {
        au = gameObject.GetComponent<AudioSource>();
        startAudio = false;
        once = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (startAudio && once)
        {
            // A level number outside 1 to 5 leaves the playback time unchanged.
            if (Gen.levelNumer == 3)
            {
                au.time = 0;
            }

            if (Gen.levelNumer == 2)
            {
                au.time = 60;
            }

            if (Gen.levelNumer == 1)
            {
                au.time = 131.5f;
            }

            if (Gen.levelNumer == 4)
            {
                au.time = 60;
            }

            if (Gen.levelNumer == 5)
            {
                au.time = 0;
            }

            au.Play();
            once = false;
            Debug.Log("audio started");
        }
	}

    public void StartAudio()
    {
        startAudio = true;
    }
}
