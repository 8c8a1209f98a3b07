/*
 * Persistent back button that returns to the scene it first appeared in, and is hidden while that
 * scene is loaded.
 */
using UnityEngine;

public class SA_BackButton : DefaultPreviewButton {

	public static string firstLevel = string.Empty;

	void Start() {
		// A later copy, for example when the first scene loads again, destroys itself so only the
		// first one survives.
		if(firstLevel != string.Empty) {
			Destroy(gameObject);
			return;
		}

		DontDestroyOnLoad(gameObject);
		
		if(firstLevel == string.Empty) {
			firstLevel  = Application.loadedLevelName;
		}
	}


	void FixedUpdate() {
		if(Application.loadedLevelName.Equals(firstLevel)) {
			GetComponent<Renderer>().enabled = false;
			GetComponent<Collider>().enabled = false;
		}	else {
			GetComponent<Renderer>().enabled = true;
			GetComponent<Collider>().enabled = true;
		}
	}



	protected override void OnClick ()
	{
		base.OnClick ();
		GoBack();
	}


	void GoBack() {
		SALevelLoader.instance.LoadLevel(firstLevel);
	}
}
