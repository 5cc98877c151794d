using UnityEngine;

public class DoorSpriteManager : MonoBehaviour {


    public GameObject door;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown ()
    {
        door.GetComponent<Animation>().Play();
        door.GetComponent<AudioSource>().Play();
        this.transform.parent.gameObject.SetActive(false);
    }
}
