using UnityEngine;

public class BulletManager : MonoBehaviour {

    public float speed;

    public BulletManager()
    {


    }
	// Use this for initialization
	void Start () {
        // A single force along local up on the first frame, with no thrust after it.
        gameObject.GetComponent<Rigidbody>().AddForce(transform.up * speed);
	}
	
	// Update is called once per frame
	void Update () {
   
	}
}
