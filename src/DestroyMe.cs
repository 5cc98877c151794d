using UnityEngine;

public class DestroyMe : MonoBehaviour {

    public float time;
	// Use this for initialization

    public DestroyMe()
    {
        
    }

	void Start () {
        // Removes this GameObject time seconds after Start.
        Invoke("DestroyMeAfter", time);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void DestroyMeAfter()
    {
        Destroy(gameObject);
    }
}
