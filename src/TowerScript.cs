/*
 * Drives one tower's life cycle. Starting 0.3 seconds after Start or Reuse, the tower measures its
 * x distance to the player. When it is 17 to 25 units ahead and not small, it asks Manger once for
 * the next tower, and once it is 10 or more units behind and counted, it marks itself as on the
 * shelf. Crossed flags the tower as counted and passes its x to Manger.AddScore, and Reuse resets
 * the flags so that NewTower can move it ahead.
 */
using UnityEngine;

public class TowerScript : MonoBehaviour {
	Transform Player;
	ThePlayer	PlayerScript;
	Manger	Manger;
	public	bool		Counted;
	public	bool older;
	bool	ReadyToReUser;
	public	bool Small;
	public bool OnTheSheelf;
	public	int	Num;
	bool	ChickOlder;
	float		Distance;
	// Use this for initialization
	void	Start () {
		Player = GameObject.FindWithTag ("Player").transform;
		PlayerScript = Player.gameObject.GetComponent<ThePlayer> ();
		Manger = GameObject.Find ("Manger").GetComponent<Manger> ();
				Invoke ("ChickOld", .3f);
				}

	// Update is called once per frame
	void	 Update () {
			if (ChickOlder) {
				Distance = transform.position.x - Player.position.x;
		}
				if (Distance >= 17f && Distance <= 25f && !older && !Small) {
						older = true;
						Manger.NewTower (transform.position.x, transform.position.y);
				} else if (Distance <= -10f && Counted && !OnTheSheelf) {
					Debug.Log("Dest Tower");
					OnTheSheelf = true;
				}
		}

		public void CountAll(){
				if (transform.position.x < Player.position.x && PlayerScript.linked && !Counted) {
						Counted = true;
				}
		}
		public	void	Crossed() {
				Counted = true;
				Manger.AddScore (transform.position.x);
		}
	public	void	Reuse(){
		Counted = false;
		older = false;
		OnTheSheelf = false;
		ChickOlder = false;
		Invoke ("ChickOld", .3f);
		}
	void ChickOld() {
		ChickOlder = true;
	}
	
}
