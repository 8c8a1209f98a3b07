using UnityEngine;

public class StoryStarter : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Any tap on the story scene skips to loading, and the LevelManger timer becomes
		// irrelevant.
		if(Input.GetKeyUp(KeyCode.Mouse0)) Application.LoadLevel("Loading");
	}
}
