/*
 * Applies the stored "Sound" and "Music" preferences by muting or unmuting the listed audio
 * sources and the music source. Awake registers the static instance and applies the settings once.
 * SettingMenuManager calls PrepareMe again after each change. A value of 0 mutes and any other
 * value unmutes; a missing key reads as 0 and therefore mutes.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class SoundDetector : MonoBehaviour {
	

	// Use this for initialization
	void Awake () {
		instance = this;

		PrepareMe();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PrepareMe()
	{

		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			for(int i = 0 ; i < audioSources.Length; i++)
			{
				audioSources[i].mute = true;
			}
		}


		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			for(int i = 0 ; i < audioSources.Length; i++)
			{
				audioSources[i].mute = true;
			}
		}
		else
		{
			for(int i = 0 ; i < audioSources.Length; i++)
			{
				audioSources[i].mute = false;

			}
		}

		if(PlayerPrefs.GetInt("Music") == 0)
		{
			// music may be left unassigned, so it is null-checked before each use.
			if(music)
			{
				music.mute = true;

			}
		}
		else{

			if(music)
			{
				music.mute = false;
			}
		}
	}


	[SerializeField]
	[FormerlySerializedAs("a")]
	private AudioListener audioListener;

	[SerializeField] 
	private AudioSource[] audioSources;

	[SerializeField] 
	private AudioSource music;

	public static SoundDetector instance;
}
