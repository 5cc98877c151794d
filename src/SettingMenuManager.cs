/*
 * Stores the "Sound" and "Music" on/off preferences in PlayerPrefs and shows each state by
 * activating one of two flag objects. Start writes a default of 1 (on) for any missing key and
 * then draws the flags. Each button handler flips its key between 0 and 1 and redraws.
 * SoundDetector.instance.PrepareMe runs around the redraw so the audio sources follow the stored
 * values.
 */
using UnityEngine;

public class SettingMenuManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetInt("Sound" , 1);	
		}

		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetInt("Music" , 1);	
		}

		PrepareSoundAndMusicUI();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void PrepareSoundAndMusicUI()
	{
		SoundDetector.instance.PrepareMe();

		// Index 0 of each flag array is shown for a value of 0 and index 1 for a value of 1; any
		// other stored value matches no case and leaves the flags as they were.
		switch(PlayerPrefs.GetInt("Sound"))
		{
		case 0:
			soundOnOffFlags[0].SetActive(true);
			soundOnOffFlags[1].SetActive(false);
			break;
		case 1:
			soundOnOffFlags[0].SetActive(false);
			soundOnOffFlags[1].SetActive(true);
			break;
		}

		switch(PlayerPrefs.GetInt("Music"))
		{
		case 0:
			musicOnOffFlags[0].SetActive(true);
			musicOnOffFlags[1].SetActive(false);
			break;
		case 1:
			musicOnOffFlags[0].SetActive(false);
			musicOnOffFlags[1].SetActive(true);
			break;
		}

		SoundDetector.instance.PrepareMe();
	}

	public void SoundButtonClicked()
	{

		// Any value other than 1 becomes 1, so a stray value such as 2 turns sound on.
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			PlayerPrefs.SetInt("Sound" , 0);
		}
		else
		{
			PlayerPrefs.SetInt("Sound" , 1);
		}

		PrepareSoundAndMusicUI();
	}

	public void  MusicButtonClikced()
	{
		if(PlayerPrefs.GetInt("Music") == 1)
		{
			PlayerPrefs.SetInt("Music" , 0);
		}
		else
		{
			PlayerPrefs.SetInt("Music" , 1);
		}

		PrepareSoundAndMusicUI();
	}

	[SerializeField] 
	private GameObject[] soundOnOffFlags;

	[SerializeField] 
	private GameObject[] musicOnOffFlags;
}
