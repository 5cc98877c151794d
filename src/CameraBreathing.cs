using UnityEngine;

public class CameraBreathing : MonoBehaviour {

    public Transform startPos;
    public Transform endPos;
    public float speed;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        // The blend factor is deltaTime times speed, e.g. 0.016 * 5 = 0.08 of the way from
        // startPos.
        transform.rotation = Quaternion.Lerp(startPos.rotation, endPos.rotation, Time.deltaTime * speed);
	}
}
