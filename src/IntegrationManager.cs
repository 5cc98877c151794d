/*
 * Persists across scenes. On Awake it turns off both platform objects, then turns on only the one
 * that matches the platform chosen in the inspector.
 */
using UnityEngine;

public class IntegrationManager : MonoBehaviour
{
    public enum Platform
    {
        IOS, Android_Google_Play
    }
    [SerializeField]
    private GameObject iOSObj;
    [SerializeField]
    private GameObject androidObj;

    public Platform platform;

    public static IntegrationManager instance;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // Switching both off first leaves exactly one active for either enum value.
        androidObj.SetActive(false);
        iOSObj.SetActive(false);
        instance = this;
        PrepareIntegration();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void PrepareIntegration()
    {
        switch (platform)
        {
            case Platform.IOS:
                iOSObj.SetActive(true);
                break;

            case Platform.Android_Google_Play:
                androidObj.SetActive(true);
                break;
        }
    }
}
