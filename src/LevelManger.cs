/*
 * Loads scenes after a delay: Splash moves on to Story after 2 seconds and Story moves on to
 * Loading after 16, while UI callers set AfterT through AfterTime before GoToAfter starts the same
 * delayed load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelManger : MonoBehaviour {
	public	float AfterT;
	// Use this for initialization
	void Start () {
		if (Application.loadedLevelName == "Splash") {
						StartCoroutine (GoAfter ("Story" , 2));
		} else if (Application.loadedLevelName == "Story") {
			StartCoroutine (GoAfter ("Loading" , 16));
		}
	}

	public void Click(){
				Fabric.EventManager.Instance.PostEvent ("Click");
		}

	public void AfterTime(float After){
		AfterT = After;
			}



	public void GoToAfter(string LevelName){
						StartCoroutine (GoAfter (LevelName, AfterT));
				}

		IEnumerator GoAfter(string LevelName , float After){
			
				yield return new WaitForSeconds (After);
	
				Application.LoadLevel (LevelName);
				After = 0;
		}
}
