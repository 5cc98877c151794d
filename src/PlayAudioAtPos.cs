/*
 * Plays a clip from a temporary object at a world position and returns its source. Destroy removes
 * that object after clip.length seconds, so the returned source lives only that long.
 */
using UnityEngine;

public class PlayAudioAtPos : MonoBehaviour {

	public static PlayAudioAtPos instance;

	void Awake () {
		instance = this;
	}

	public AudioSource PlayClipAt (AudioClip clip, Vector3 position, float volume, float minDistance, float maxDistance) {
		GameObject tempAudio = new GameObject("TempAudio");
		tempAudio.transform.position = position;
		AudioSource source = tempAudio.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.minDistance = minDistance;
		source.maxDistance = maxDistance;
		source.Play();
		Destroy(tempAudio, clip.length);
		return source;
	}
}
