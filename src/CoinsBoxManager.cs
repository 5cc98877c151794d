/*
 * Spins a box about one axis each frame and opens it when clicked. OnBoxClicked restores the
 * starting rotation and stops the spin. 0.8 s later the door starts turning, an explosion is
 * spawned and the collider is switched off, and 0.5 s after that each coin object is shown.
 */
using UnityEngine;

public class CoinsBoxManager : MonoBehaviour {
    public enum Direction { UP, Down, Left, Right, froward }

    public enum OpenDir { Right, Left }
    
    public GameObject[] coins;
    public GameObject boxExplosion;
    public Transform myDoor;
    public bool open;
    public float speed;
    public float neededOpenRotate;

    public OpenDir openDir;
    BoxCollider boxCollider;

    public bool earth;
    Quaternion oldRotation;

    public Direction directon;


	// Use this for initialization
	void Start () {
        oldRotation = transform.rotation;
        boxCollider = GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {

        if(open)
        {
            switch (openDir)
            {
                case OpenDir.Right:
                    // The door turns 200 degrees per second until the test below clears open.
                    myDoor.Rotate(Vector3.right * Time.deltaTime * 200);
                    // rotation.x is the quaternion's x component, not an angle, so
                    // neededOpenRotate must be given on that scale (-1 to 1).
                    if(myDoor.rotation.x > neededOpenRotate)
                    {
                        open = false;
                    }
                    break;

                case OpenDir.Left:
                    myDoor.Rotate(Vector3.left * Time.deltaTime * 200);
                    if (myDoor.rotation.x < neededOpenRotate)
                    {
                        open = false;
                    }
                    break;
            }
        }

        // The spin runs every frame, even after a click, where speed 0 holds the box still.
        switch (directon)
        {
            case Direction.UP:
                transform.Rotate(Vector3.up, Time.deltaTime * speed);
                break;

            case Direction.Down:
                transform.Rotate(Vector3.down, Time.deltaTime * speed);
                break;

            case Direction.Right:
                transform.Rotate(Vector3.right, Time.deltaTime * speed);
                break;

            case Direction.Left:
                transform.Rotate(Vector3.left, Time.deltaTime * speed);
                break;
            case Direction.froward:
                transform.Rotate(Vector3.forward, Time.deltaTime * speed);
                break;
        }
	}

    public void OnBoxClicked()
    {
        transform.rotation = oldRotation;
        speed = 0;
        Invoke("OpenMyDoor", 0.8f);
    }

    void OpenMyDoor()
    {
        open = true;
        Instantiate(boxExplosion, transform.position, transform.rotation);
        // With the collider off, the box no longer takes part in collisions or raycasts.
        boxCollider.enabled = false;
        Invoke("ActivateMyCoins", 0.5f);

    }

    void ActivateMyCoins()
    {
        for (int i = 0; i < coins.Length; i++)
        {
            coins[i].SetActive(true);
        }
    }
}
