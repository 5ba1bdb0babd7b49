/*
 * Mutes this object's AudioSource when the saved "sound" value equals "off".
 */
using UnityEngine;

public class Sound : MonoBehaviour {

	void Start () {
		if (PlayerPrefs.GetString ("sound") == "off") {
			audio.mute = true;
		}
	}
}
