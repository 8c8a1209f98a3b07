/*
 * Persistent singleton that loads scenes by name; Restart reloads the current scene by its name.
 */
using UnityEngine;

public class SALevelLoader : SA_Singleton<SALevelLoader>      {

	private Texture2D bg;

	void Awake() {
		DontDestroyOnLoad(gameObject);

		
	}



	public void LoadLevel(string name) {
		Application.LoadLevel(name);
	}

	public void Restart() {
		Application.LoadLevel(Application.loadedLevelName);
	}

}
