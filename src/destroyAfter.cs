using UnityEngine;

public class destroyAfter : MonoBehaviour {

	public float After;

	// Use this for initialization
	void Start () {
        // After is in seconds. A value of 0 or less destroys the object at the end of the current
        // frame.
        Destroy(gameObject, After);
	}
	
}
