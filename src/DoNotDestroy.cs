using UnityEngine;
using CompleteProject;

public class DoNotDestroy : MonoBehaviour
{

    public static DoNotDestroy instance;
    public GameObject facebookUI;
    // Use this for initialization
    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this.transform.gameObject);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowFacebookUI ()
    {
        facebookUI.SetActive(true);
    }

    public void HideFacebookUI ()
    {
        facebookUI.SetActive(false);
    }

}
