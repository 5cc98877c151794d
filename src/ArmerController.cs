/*
 * Moves an object along world axes each frame and stages an attack when it hits a wall. Hitting
 * MilatryCarWall stops it and its fans. It then starts repeated shooting here and on the first two
 * linked controllers, and the one marked Controller lowers the ropes after 3 seconds. Each shooter
 * flashes fireObj and spawns an explosion after 4 seconds. Hitting Top Gun Wall puts the object
 * back at its starting position and rotation.
 */
using UnityEngine;

public class ArmerController : MonoBehaviour {

    public enum Direction { Forward, Reverse, Left, Right }

    public GameObject explosion;
    public GameObject fire;
    public Transform expPos;
    public GameObject fireObj;
    public ArmerController[] armerControllers;
    public bool Controller;
    public float speed;
    public RopeManager[] ropeManagers;
    public FanRotate[] fanRotate;
    Vector3 oldTransformPos;
    Quaternion oldRotation;
    public Direction direction;

	// Use this for initialization
	void Start () {
        oldTransformPos = transform.position;
        oldRotation = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {

        // Only Right (+z by speed) and Forward (-x by speed) move the object; Reverse and Left
        // have no case, so it stays put.
        switch (direction)
        {
            case Direction.Right:
                transform.position = new Vector3(transform.position.x, transform.position.y,
                    transform.position.z + speed);
                break;

            case Direction.Forward:
                transform.position = new Vector3(transform.position.x - speed, transform.position.y,
                    transform.position.z);
                break;
        }
	}

    void OnCollisionEnter(Collision other)
    {
        switch (other.transform.name)
        {
            case "MilatryCarWall":
                for (int i = 0; i < fanRotate.Length; i++)
                {
                    fanRotate[i].enabled = false;
                }
                speed = 0;
                // A non-empty armerControllers must hold at least two entries, since indexes 0 and
                // 1 are used.
                if(armerControllers.Length != 0)
                {
                    armerControllers[0].StartShooting();
                    armerControllers[1].StartShooting();
                }
                StartShooting();
                if (Controller)
                {
                    Invoke("DownTheRopes", 3);
                }
                break;

            case "Top Gun Wall":
                transform.position = oldTransformPos;
                transform.rotation = oldRotation;
                break;
        }
    }


    void DownTheRopes()
    {
        for (int i = 0; i < ropeManagers.Length; i++)
        {
            ropeManagers[i].move = true;
            ropeManagers[i].InvokeSoldier();
        }
    }


    void Shoot()
    {
        print ("Shoot");
        fireObj.SetActive(true);
        // Each flash lasts 0.02 s, shorter than the 0.09 s repeat, so fireObj blinks rather than
        // staying lit.
        Invoke("HideShoot", 0.02f);
    }

    void HideShoot()
    {
        fireObj.SetActive(false);
    }

    public void StartShooting()
    {
        // The first flash comes at 0.05 s and then one every 0.09 s; the explosion follows at 4 s.
        InvokeRepeating("Shoot", 0.05f, 0.09f);
        Invoke("MakeExplosion", 4);
    }

    void MakeExplosion()
    {
        // The spawned explosion removes itself 3 seconds later, while fire stays active.
        Destroy(Instantiate(explosion, expPos.position, expPos.rotation), 3);
        fire.SetActive(true);
    }
}
