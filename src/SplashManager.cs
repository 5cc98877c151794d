/*
 * Logs the current screen resolution and caches the Image component in Awake. AssineMySplash has
 * an empty body, so sprites is not applied.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashManager : MonoBehaviour {

	[SerializeField]private Sprite[] sprites;

	private Image image;

	void Awake()
	{
		print("Current Resolution"  + Screen.currentResolution );
		image = GetComponent<Image>();
		AssineMySplash();
	}

	private void AssineMySplash()
	{
	}
	// Update is called once per frame
	void Update () {
	
	}
}
