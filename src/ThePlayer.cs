/*
 * Controls the swinging character. A press casts a web diagonally up and to the right, and holding
 * while linked and below the anchor pulls the body toward it on each physics step. Update tracks
 * press, hold and release, draws the web as a 20-point quadratic Bezier curve and retracts it
 * after a miss. Linking calls the tower's Crossed method for scoring, and dying calls
 * Manger.EndGame 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class ThePlayer : MonoBehaviour {
	Rigidbody2D	Body;
	GameObject	Roof;
	Vector2	Dir;
	public bool linked; 
	public	LineRenderer	WebLine;
	public	Transform P1Opject;
	Vector2	PosV2;
	Vector3	HitPoint;
	public	float		Maxlong;
	public	float		MaxSpeed;

	public	float		MinSpeed;
	public float				Speed;
	public float		Accelration;
	public	GameObject	HitPrefab;
	GameObject	Stick1;
	GameObject	Stick2;
	Animator	Stick1Anim;
	Animator	Stick2Anim;
	float			TT;
	float			CurveTime;
	public	Animator	Anim;
	Vector3	p3;
	bool		Dead;
	TowerScript	Tower;
	bool	Lower;
	Manger	Manger;
	GameObject	MangerOpj;
	public	bool FirstTuch;

	float		curve;
	Vector3	MidPoint;
	float		t;
	Vector3 pos;
	Vector3 p0;
	Vector3	p1;
	Vector3 p2;
	Vector3	Adds = new Vector3(1.05f,.45f,0);
	float Width;
	float height;

	bool	ClickOnPause;
	bool Tranning;


	
	
	// Use this for initialization
	
	void Awake () {
		Fabric.EventManager.Instance.PostEvent ("Fx/Fall", Fabric.EventAction.StopSound);
		MangerOpj = GameObject.Find ("Manger");
		if (MangerOpj)
						Manger = MangerOpj.GetComponent<Manger> ();
				Anim = gameObject.GetComponent<Animator> ();
				Body = GetComponent<Rigidbody2D> ();
		WebLine.sortingLayerName = "Default";
		WebLine.sortingOrder = 4;	
		WebLine.SetWidth (0, 0);
		if (Application.loadedLevelName == "Tranning") {
						Tranning = true;
				}
		Stick1 = GameObject.Find ("Stick1");
		Stick2 = GameObject.Find ("Stick2");
		Stick1Anim = Stick1.GetComponent<Animator> ();
		Stick2Anim = Stick2.GetComponent<Animator> ();
	
		
	}
	void	Start() {
		Width = Screen.width;
		height = Screen.height;
		FirstTuch = false;
		SpriteRenderer	body = GetComponent<SpriteRenderer> ();
		// Without a manager there is no city, so the default colours stay.
		if (!MangerOpj) return;
		if (Manger.CityChanger == 3) {
			body.color = new Color (161f / 255f, 189f / 255f, 210f / 255f, 1f);
			Color a1 = new Color (127f / 255f, 181f / 255f, 219f / 255f, 1f);
			Color a2 = new Color (132f / 255f, 169f / 255f, 197f / 255f, 1f);
			WebLine.SetColors (a1, a2);

				} else if (Manger.CityChanger == 2) {

			body.color = new Color (255 / 255, 208/255f, 137 / 255f, 1f);
			Color a1 = new Color (255 / 255, 218/255f, 186 / 255f, 1f);
			Color a2 = new Color (255 / 255, 243/255f, 233 / 255f, 1f);
			WebLine.SetColors (a1, a2);
				}
	}

	void	FixedUpdate() {
		// Each step adds an impulse along Dir. Speed drops by Accelration times Defeculty but
		// stops dropping once it is below MinSpeed times Defeculty.
		if (Held && Lower && !ClickOnPause && linked) {
						if (Speed >= (MinSpeed * Defeculty)) {
								Speed = Speed - Accelration * Defeculty;
						}
						Body.AddForce (Dir * Speed, ForceMode2D.Impulse);
				}
		// Defeculty starts at 0.7 and, after the first touch, rises by 0.001 per physics step
		// while it is below 1; it scales both the launch speed and the slowdown.
		if (Defeculty < 1 && FirstTuch) {
			Defeculty = Defeculty + 0.001f;
		}
		}

	float	Defeculty = .7f;

	// Update is called once per frame
	bool	Pressed;
	bool	Held;
	bool	Released;
	bool	WebDone;
	void Update () {
		curve = (HitPoint.x - transform.position.x) * (HitPoint.y - transform.position.y) / Maxlong;
		MidPoint = (transform.position + HitPoint)*.5f + new Vector3 (curve, 0, 0);
		p0 = transform.position + Adds;
		p1 = MidPoint;
		p2 = HitPoint;
		// At most one of Pressed, Held and Released is true, and all three clear on a frame with
		// no mouse activity.
		if (Input.GetKeyDown (KeyCode.Mouse0)) {
			Pressed = true;
			Held = false;
			Released = false;
		} else if(Input.GetKey (KeyCode.Mouse0)){
			Pressed = false;
			Held = true;
			Released = false;
		} else if (Input.GetKeyUp (KeyCode.Mouse0)) {
			Pressed = false;
			Held = false;
			Released = true;
		} else if(Pressed || Held || Released){
			Pressed = false;
			Held = false;
			Released = false;
			
		}
		if (linked) {
						// CurveTime grows by 0.1 per frame, so the middle control point eases from
						// the straight midpoint to MidPoint over about ten frames.
						if (CurveTime <= 1)
								CurveTime = CurveTime + .1f;
			
						Vector3	CurvH = Vector3.Lerp (((p0 + HitPoint) * .5f), MidPoint, CurveTime);
						p1 = CurvH;

						for (int i= 0; i < 20 ;i++) {
								t = i / 19f;
								// Quadratic Bezier with t from 0 to 1 across the 20 points, so
								// point 0 is p0 and point 19 is the anchor.
								pos = (1 - t) * (1 - t) * p0 + 2 * (1 - t) * t * p1 + t * t * p2;
								WebLine.SetPosition (i, pos);
						}

						if (transform.position.y > HitPoint.y) {
								Lower = false;
						} else {
								Lower = true;
						}
				p3 = p0;
				} else if (p3 != p0 && !linked && !WebDone) {

			p1 = (p3+ HitPoint)*.5f;
						for (int i= 0; i < 20 ;i++) {
								t = i / 19f;
								pos = (1 - t) * (1 - t) * p3 + 2 * (1 - t) * t * p1 + t * t * p2;
								WebLine.SetPosition (i, pos);
						}

					

						// After a miss, TT rises by 0.2 per frame while HitPoint is pulled back
						// toward the start point; once TT passes 1 the line is hidden.
						if (TT <= 1) {
								TT = TT + (0.2f);
						} else {
								WebLine.SetWidth (0, 0);
				p3 = p0;
				}
						if (transform.position.y < -6.5f) {
								Killed ();
				}
				HitPoint = Vector3.Lerp(HitPoint , p3,TT);
		}
		if (!Dead && !Tranning && Time.timeScale == 1) {

			if (Pressed) {
				ClickOnPause = false;
				Vector3 a = Input.mousePosition;
				float aX = a.x/Width;
				float aY = a.y/height;
				// A press with either screen fraction at 0.92 or more sets ClickOnPause instead of
				// shooting, which also blocks hold and release handling until the next press.
				if(aX < .92 && aY < .92){
								Speed = MaxSpeed*Defeculty;
								Anim.SetTrigger ("Shooting");
								p3 = p0;
								CurveTime = 0;
								TT = 0;
								linked = false;
						// The cast runs along (1,1), a 45-degree line, for Maxlong units. The
						// first hit that is not the player links, and Dir points from the player
						// to that hit.
						RaycastHit2D[] Hits = Physics2D.RaycastAll (transform.position, new Vector2 (1, 1), Maxlong);
						int HitsL = Hits.Length;
						Debug.Log ("Hits = " + HitsL);
						for (int i = 0; i < HitsL; i++) {
								RaycastHit2D Hit = Hits [i];
								 if (Hit.collider.gameObject.GetComponent<ThePlayer> () == null && !linked) {
										Fabric.EventManager.Instance.PostEvent ("Fx/Linked");
										Body.velocity = new Vector2 (Body.velocity.x, 0);
										linked	= true;
										Roof = Hit.collider.gameObject;
										Tower = Hit.collider.gameObject.GetComponent<TowerScript> ();
										Tower.Crossed ();
										PosV2 = new Vector2 (transform.position.x, transform.position.y);
										Dir = Hit.point - PosV2;
										Dir = Dir.normalized;
										int StickA= Random.Range(1,3);
									switch (StickA) {
										case 1:
											Stick1.transform.position = Hit.point;
											Stick1Anim.SetTrigger("Linked");
											break;
										case 2:
											Stick2.transform.position = Hit.point;
											Stick2Anim.SetTrigger("Linked");
											break;
										default :
											Stick1.transform.position = Hit.point;
											Stick1Anim.SetTrigger("Linked");
											break;
										}
										WebLine.SetPosition (2, Hit.point);
										HitPoint = Hit.point;
								} else if (HitsL != 0 && !linked) {
										FirstTuch = true;
										
											Vector2 HitPoint2 = new Vector2 (transform.position.x + Mathf.Sqrt (Maxlong * Maxlong / 2), transform.position.y + Mathf.Sqrt (Maxlong * Maxlong / 2));
									
									
										WebLine.SetWidth (0.05f, 0.1f);
										HitPoint = HitPoint2;

								}
						}
				} else {
					ClickOnPause = true;
				}

			} else if (Held && Lower && !ClickOnPause) {

						if (linked) {
								Anim.SetBool ("Linked", true);
								Body.gravityScale = 0;
						} else if (!linked) {
					Fabric.EventManager.Instance.PostEvent ("Fx/NotLinked");
								Killed ();
								Anim.SetBool ("Linked", false);
			
						}
				} else if (Released && !ClickOnPause) {
						Anim.SetBool ("Linked", false);
						if (linked) {
					Fabric.EventManager.Instance.PostEvent ("Fx/Release");
					Fabric.EventManager.Instance.PostEvent ("Fx/Woohoo");
								Body.AddForce (Vector2.right * 10, ForceMode2D.Impulse);
								linked = false;
					FirstTuch = true;	
				}
						Body.gravityScale = 1;

				} else if (linked && !Lower) {
					Fabric.EventManager.Instance.PostEvent ("Fx/Release");

						Anim.SetBool ("Linked", false);
						Body.gravityScale = 1;
						Body.AddForce (Vector2.right * 10, ForceMode2D.Impulse);
						linked = false;
				}
				}
		}

	void OnCollisionEnter2D(Collision2D coll) {
		// Collisions before the first touch are ignored. After it, the collider is disabled, a
		// randomly rotated HitPrefab appears at each contact, and the player is killed.
		if (FirstTuch) {
						Collider2D Coll2D = GetComponent<Collider2D> ();
						Coll2D.enabled = false;
						Debug.Log ("//////////////");
			Quaternion Roto = Quaternion.identity;
						int Contacts = coll.contacts.Length;
						for (int i = 0 ; i < Contacts ; i++) {
								ContactPoint2D contact = coll.contacts [i];
								Roto.eulerAngles = new Vector3 (0, 0, Random.Range (-90f, 90f));
				Instantiate (HitPrefab, contact.point, Roto);
					Fabric.EventManager.Instance.PostEvent ("Fx/Hit");
						}
		
				Killed ();
		}	
}

	void	Killed() {
		// Dead makes this run once, since both the fall check and collisions call Killed.
		if (!Dead) {
				Fabric.EventManager.Instance.PostEvent ("Fx/Fall");
				Body.constraints = RigidbodyConstraints2D.None;
				Anim.SetBool ("Dead", true);
				linked = false;
				Dead = true;
				Body.gravityScale = 1;
			StartCoroutine (EndPanel ());
				}
		}
	/// <summary>
	/// WebDone stops the retract drawing in Update, and EndGame is skipped in scenes without the
	/// Manger object.
	/// </summary>
	IEnumerator EndPanel(){
		yield return new WaitForSeconds(1.5f);
		WebDone = true;
		if(MangerOpj)Manger.EndGame ();
		}

}
