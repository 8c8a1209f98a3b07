/*
 * Text property over child TextMesh components: reading returns the first one found, or empty if
 * there is none, while writing sets every one.
 */
using UnityEngine;

public class SA_Label : MonoBehaviour {

	public string text {
		get { 

			if(gameObject == null) {
				return string.Empty;
			}

			TextMesh textMesh = gameObject.GetComponentInChildren<TextMesh>();
			if(textMesh != null) {
				return textMesh.text;
			} 
			return string.Empty;
		}
		set {
			if(gameObject == null) {
				return;
			}

			TextMesh[] textMeshes = gameObject.GetComponentsInChildren<TextMesh>();
			foreach(TextMesh t in textMeshes) {
				if(t != null) {
					t.text = value;
				}
			}

		}
	}
}
