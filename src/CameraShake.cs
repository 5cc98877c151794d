using UnityEngine;

public class CameraShake : MonoBehaviour {

    public static CameraShake instacne;

    public float shake;
    // Amplitude of the shake. A larger value shakes the camera harder.
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    public bool allowShake;

    private Vector3 originalPos;

    void Awake()
    {
        instacne = this;
    }

    void OnEnable()
    {
        // The rest position is taken on enable; shaking offsets from it and then returns to it.
        originalPos = transform.localPosition;

    }
	
	// Update is called once per frame
    void Update()
    {
        if (shake > 0)
        {
            transform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            // With decreaseFactor 1, shake counts down in seconds, e.g. 0.5 shakes for half a
            // second.
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0f;
            transform.localPosition = originalPos;
        }
    }

}
