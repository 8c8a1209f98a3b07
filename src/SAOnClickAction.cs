/*
 * Base for click behaviours: Awake hooks OnClick to a DefaultPreviewButton on the same object;
 * without one, OnClick never fires.
 */
using UnityEngine;

public abstract class SAOnClickAction : MonoBehaviour {
	
	void Awake() {
	
		DefaultPreviewButton b  = GetComponent<DefaultPreviewButton>();
		if(b != null) {
			b.ActionClick += OnClick;
		}
	
	}
	
	protected abstract void OnClick();
	
	
}
