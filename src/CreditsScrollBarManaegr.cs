/*
 * Scrolls a UI Scrollbar down by speed each frame and sets it back to 1, the top, once it reaches
 * 0, so the scrolling loops.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditsScrollBarManaegr : MonoBehaviour {

    [SerializeField]
    float speed;
    Scrollbar scrollbar;

    public CreditsScrollBarManaegr()
    {
        
    }
    // Use this for initialization
    void Start ()
    {
        scrollbar = GetComponent<Scrollbar>();
	}
	
	// Update is called once per frame
	void Update () {
        IncreaseMyValue();
	}

    void IncreaseMyValue()
    {
        scrollbar.value -= speed;
        if(scrollbar.value <= 0f)
        {
            scrollbar.value = 1f;
        }
    }
}
