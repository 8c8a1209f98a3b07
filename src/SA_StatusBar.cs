/*
 * Shows a message in a title and a shadow TextMesh; the static text property reaches the first
 * SA_StatusBar found, returning empty or doing nothing when none exists.
 */
using UnityEngine;

public class SA_StatusBar : MonoBehaviour {

	public TextMesh title;
	public TextMesh shadow;

	public void SetText(string text){
		title.text = text;
		shadow.text = text;

		
	}


	public static string text {
		get {
			SA_StatusBar bar = FindObjectOfType<SA_StatusBar>();
			if(bar == null) {
				return string.Empty;
			} else {
				return bar.title.text;
			}
		}
		set {
			SA_StatusBar bar = FindObjectOfType<SA_StatusBar>();
			if(bar == null) {
				return;
			} else {
				bar.SetText(value);
			}
		}
	}


}
