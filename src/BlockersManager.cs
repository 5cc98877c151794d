/*
 * Animates two things from Update. Entering a trigger named Collider moves index to the next entry
 * in block and swings that block. The space bar lifts playerCamera one unit and brings it back
 * down.
 */
using UnityEngine;

public class BlockersManager : MonoBehaviour {

    [SerializeField]
    int index;

    [SerializeField]
    Transform[] block;

    [SerializeField]
    Transform playerCamera;

    [SerializeField]
    bool swing;
    [SerializeField]
    bool spaceBar;
    [SerializeField]
    float timer;

    Vector3 from_;
    Vector3 to_;
    float actionTimer;

	// Use this for initialization
	void Start () {
        // index starts at -1, so the first trigger entry moves it to 0.
        index = -1;
        swing = spaceBar = false;
        timer = 0f;
        actionTimer = 0;
	}
	
	// Update is called once per frame
	void Update () {

        if (swing)
        {
            SwingBlock();
        }

        // The spaceBar check keeps a new press from restarting a hop that is still running.
        if (Input.GetKeyDown(KeyCode.Space) && !spaceBar)
        {
            spaceBar = true;
            from_ = playerCamera.position;
            to_ = from_ + Vector3.up;
        }

        if (spaceBar)
        {
            JumpOrDuck("jump");
        }

	}

    void OnTriggerEnter(Collider other)
    {
        if(other.name == "Collider")
        {
            index++;
            swing = true;
        }
    }


    void SwingBlock()
    {
        timer += 0.2f;

        block[index].rotation = Quaternion.Lerp(
            new Quaternion(block[index].rotation.x, block[index].rotation.y, block[index].rotation.z, 1), 
            new Quaternion(block[index].rotation.x, 1, block[index].rotation.z, 1), timer);

        // timer rises 0.2 per frame, so the swing ends on about the fifth frame (0.2 × 5 = 1).
        if (timer >= 1f)
        {
            timer = 0;
            swing = false;
        }
    }

    void JumpOrDuck(string action)
    {
        // In a jump, actionTimer gains 0.2 per frame, 0.1 here and 0.1 below. Below 1.0 the camera
        // lerps toward to_, from 1.0 it lerps back toward from_, and at 2.0 (about ten frames) the
        // hop resets.
        actionTimer += 0.1f;

        if(action == "jump")
        {
            actionTimer += 0.1f;
            if (actionTimer < 1f)
            {
                playerCamera.position = Vector3.Lerp(playerCamera.position, to_, actionTimer);
            }

            if (actionTimer >= 1f)
            {
                playerCamera.position = Vector3.Lerp(playerCamera.position, from_, actionTimer - 1f);
            }

            if(actionTimer >= 2f)
            {
                actionTimer = 0;
                spaceBar = false;
            }
        }
    }
}
