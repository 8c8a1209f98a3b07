using UnityEngine;

public class flowPlayer : MonoBehaviour {

    GameObject ThePlayer;
    // Use this for initialization
    void Start () {
        ThePlayer = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
        // The camera stays 6 units ahead of the player on x, while y is kept as it is and z is
        // held at -10.
        transform.position = new Vector3(ThePlayer.transform.position.x + 6, transform.position.y, -10);
	}
}
