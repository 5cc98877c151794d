using UnityEngine;

public class HostageSceneManager : MonoBehaviour
{
    [SerializeField]
    private GameObject introUI;
    [SerializeField]
    private GameObject playerUI;

    // Use this for initialization
    void Start()
    {
        playerUI.SetActive(false);
        introUI.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SkipButtonClicked()
    {
        introUI.SetActive(false);
        playerUI.SetActive(true);
    }
}
