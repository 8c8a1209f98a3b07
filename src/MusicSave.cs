/*
 * On the first launch this stores Audio as 1, so sound starts on, and then applies the saved Audio
 * setting to the listener volume.
 */
using UnityEngine;

public class MusicSave : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("firstStart") == 0) {
			PlayerPrefs.SetInt ("Audio",1);
			PlayerPrefs.SetInt ("firstStart",1);

		}
		if(PlayerPrefs.GetInt("Audio") == 1) {
					AudioListener.volume = 1;
				} else if (PlayerPrefs.GetInt("Audio") == 0) {
					AudioListener.volume = 0;		
				}
	}

}
