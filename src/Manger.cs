/*
 * Runs one gameplay round. Awake spawns the chosen character, picks a city variant, switches the
 * music and reads the saved best and total scores, and Start restores the audio setting and arms
 * the small-building timer. TowerScript instances call NewTower to place or recycle the next
 * tower, and a tower's Crossed method leads to AddScore. When the player dies, EndGame banks the
 * score once, advances the unlock bar, saves a new best and unlocks achievements.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;
using UnityEngine.UI;
public class Manger : MonoBehaviour {
		bool GameEnd;
		public	int Coins;
		public	int Score;
		public	int PowerScore;
		IEnumerator	CountPower;
		public GameObject [] Tower;
		public Text	BestScoreText;
		public Text	ScoreText;
		public GameObject PausePanel;
		public GameObject EndPanel;
		public GameObject CharacterProgPanel;
		public GameObject Progrs;
		public	Sprite	BlackLock;
		public	Image	NewChrImg;
		public Text	PrgrsTxt;
		public Text BounsesTxt;
		Animator BounseAnim;
		public Text EndScore;
		public Text EndBest;
		public	bool OnMobile;
		public GameObject HighScore;
		int		BestScore;
		int		TotalScore;
		GameObject Player;
		public	GameObject	Red;
		public	GameObject	Black;
		public	bool SmallBuilding;
		GooglePlayServece GooglePlayServece;
		public	int CityChanger;

		// Use this for initialization
		void Awake () {
		// A Player pref of 0 (the unset default) or 3 spawns Red, and 1 spawns Black; any other
		// value spawns nothing here.
		if (PlayerPrefs.GetInt ("Player") == 0 || PlayerPrefs.GetInt ("Player") == 3) {
						Player = Instantiate (Red) as GameObject;
				} else if (PlayerPrefs.GetInt ("Player") == 1) {
						Player = Instantiate (Black) as GameObject;
						
				}
				// The integer Range excludes its upper bound, so CityChanger is 1, 2 or 3;
				// ThePlayer reads it to tint the character and the web.
				CityChanger = Random.Range (1, 4);
				Player = GameObject.FindWithTag("Player");
				BounseAnim = BounsesTxt.gameObject.GetComponent<Animator>();
				TotalScore = PlayerPrefs.GetInt("TotalScore");
				OnMobile = true;
		if (Application.loadedLevelName == "Gameplay") {
			Fabric.EventManager.Instance.PostEvent ("GameMusic");
			Fabric.EventManager.Instance.PostEvent ("Main", Fabric.EventAction.StopSound);
			if(OnMobile){
				GooglePlayServece = GameObject.Find ("Play&Ads").GetComponent<GooglePlayServece> ();
			}
		}
		ScoreText.text = "0";
		BestScore = PlayerPrefs.GetInt ("BestScore");
		BestScoreText.text = BestScore.ToString();
	}

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("Audio") == 1) {
						AudioListener.volume = 1;
				} else if (PlayerPrefs.GetInt ("Audio") == 0) {
						AudioListener.volume = 0;		
				}
		Time.timeScale = 1;

		// SmallBuilding stays false for the first 20 seconds, so NewTower places no small building
		// before then.
		Invoke ("SmallReading", 20f);
				}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(EndPanel.activeSelf){
				Application.LoadLevel(Application.loadedLevelName);
			} else Pause();
		}
	}

	public void SmallReading(){
		SmallBuilding = true;
		}

public void AddCoin(){
				Coins++;
		}


	
	/// <summary>
	/// PowerScore starts at 1 and gains 1 for each uncounted Tower-tagged object left of X; the
	/// calling tower has already set its own Counted flag. Score grows by PowerScore squared, so
	/// passing two uncounted towers at once gives 3 and adds 9, shown as +9, while a plain crossing
	/// adds 1 with no bonus text.
	/// </summary>
	public void AddScore(float X){
		PowerScore = 1;
		GameObject[] TowersL = GameObject.FindGameObjectsWithTag ("Tower");

		foreach (GameObject Tow in TowersL){
			TowerScript	TowerSc = Tow.GetComponent<TowerScript>();
			if(Tow.gameObject.transform.position.x < X && ! TowerSc.Counted){
			TowerSc.Counted = true;
				PowerScore++;
				}
			}

		if(PowerScore > 1) {
			int AddScor = PowerScore * PowerScore;
			BounsesTxt.text = "+" + AddScor;
			BounseAnim.SetTrigger("Start");
		}
		Debug.Log("PowerScore = "+PowerScore);
		Score = Score + (PowerScore *PowerScore);

		ScoreText.text = Score.ToString();
		}

	public void Share(){
		GooglePlayServece.Share ();
	}
	public void EndGame(){
		if (!GameEnd) {
			GameEnd = true;
						TotalScore = TotalScore + Score;
						PlayerPrefs.SetInt ("TotalScore", TotalScore);
						// Progress toward the Black character is TotalScore over 15000, and Pi and
						// Pt cut it to one decimal: 7234 gives 0.48226, then Pi 482 and Pt 48.2 %.
						float Percint = TotalScore / 15000f;
						Debug.Log ("Progress " + Percint * 100);
						int Pi =(int)(Percint*1000f);
						float	Pt =	Pi / 10f;
			
						// Below 1, the bar scales to the fraction. The first round that reaches 1
						// fills the bar, shows the unlocked art, saves BlackUnlock and unlocks
						// achievement 8 if logged in; later rounds hide the progress panel.
						if (Percint < 1) {
								Progrs.transform.localScale = new Vector3 (Percint, 1, 1);
				PrgrsTxt.text = Pt.ToString( ) + " %";
						} else if (PlayerPrefs.GetInt ("BlackUnlock") == 0 && Percint >= 1) {
								
								Progrs.transform.localScale = new Vector3 (1, 1, 1);
								NewChrImg.sprite = BlackLock;
				PrgrsTxt.text = "100 %" ;
								PlayerPrefs.SetInt ("BlackUnlock", 1);
				if(GooglePlayServece.Logedin)GooglePlayServece.UnlockAchievement(8);


						} else {
								CharacterProgPanel.SetActive (false);
						}
			EndPanel.SetActive(true);

						EndScore.text = Score.ToString ();
						EndBest.text = BestScore.ToString( );

						// A new record becomes BestScore here, before the achievement checks below.
						if (Score > BestScore) {
								BestScore = Score;
								HighScore.SetActive (true);
								PlayerPrefs.SetInt ("BestScore",Score);
								EndBest.text = Score.ToString( );
				if(GooglePlayServece.Logedin) GooglePlayServece.PostScore(Score);
								Analytics.CustomEvent ("gameOver", new Dictionary<string, object>
										{
										{ "HighScore", Score},
										});
						} else {

						}

			// The achievement thresholds use the best score, this run's new record included.
			if(OnMobile){
				if(GooglePlayServece.Logedin){
					if(BestScore >= 1) GooglePlayServece.UnlockAchievement(1);
					if(BestScore >= 20) GooglePlayServece.UnlockAchievement(2);
					if(BestScore >= 80) GooglePlayServece.UnlockAchievement(3);
					if(BestScore >= 140) GooglePlayServece.UnlockAchievement(4);
					if(BestScore >= 200) GooglePlayServece.UnlockAchievement(5);
					if(BestScore >= 500) GooglePlayServece.UnlockAchievement(6);
					if(BestScore >= 1000) GooglePlayServece.UnlockAchievement(7);

				}
			}
				}
		}

		public void Pause(){
		if (Time.timeScale == 1) {
						Time.timeScale = 0;
						PausePanel.SetActive (true);
				} else {
						Time.timeScale = 1;
						PausePanel.SetActive (false);
				}
				}

		public void Retry(){
				Application.LoadLevel (Application.loadedLevelName);
				}

		/// <summary>
		/// The next tower goes 5 to 12 units right of the caller, 0.5 to 2 units above or below it.
		/// A height outside -8 to -5 is first mirrored about PosY and then clamped: for PosY -5 and
		/// an offset of +1.5, -3.5 mirrors to -6.5.
		/// </summary>
		public	void	 NewTower(float PosX , float PosY){
						float TowerX = PosX + Random.Range(5f,12f);
						float TowerY;
						int YS = Random.Range (1, 3);
						switch (YS) {
						case 1:
				TowerY = PosY + Random.Range(.5f , 2f);
								break;
						case 2:
				TowerY = PosY + Random.Range(-.5f , -2f);
								break;
						default:
				TowerY = PosY + Random.Range(.5f , 2f);
								break;
						}

		if (TowerY > -5){
			TowerY = TowerY - PosY;
			TowerY =	PosY - TowerY;
			}
		else if(TowerY < -8){
			TowerY = TowerY - PosY;
			TowerY =	PosY - TowerY;
			}
		if(TowerY > -5) TowerY = -5;
		else if(TowerY < -8) TowerY = -8;
		 
		// The upper bound is exclusive, so TowerNum is 0 to 4 here; 4 asks for a small building.
		int TowerNum =	Random.Range (0 , 5);
		// A small building takes Tower 4 or 5 at a fixed height of -5, and a regular tower 0 to 3
		// is placed within 2 units of it; SmallBuilding returns 2 seconds later through
		// SmallReading.
		if (TowerNum == 4 && SmallBuilding) {
				SmallBuilding = false;
				TowerNum = Random.Range (4 , 6);
				Instantiate (Tower [TowerNum], new Vector3 (TowerX, -5, 0), transform.rotation);
				TowerNum =	Random.Range (0 , 4);
		Instantiate (Tower [TowerNum], new Vector3 (TowerX + Random.Range(-2f,2f), TowerY, 0), transform.rotation);
				Invoke("SmallReading" , 2);
				}
				else {
				// Otherwise the first shelved tower whose Num matches is reset and moved into
				// place, and a new one is instantiated only when none matches.
				TowerNum =	Random.Range (0 , 4);
				GameObject[] TowersL = GameObject.FindGameObjectsWithTag ("Tower");
				bool FoundMatch = false;
	
				for (int i = 0 ; i < TowersL.Length ; i++) {

						GameObject Tow = TowersL [i];
						TowerScript Scrp = Tow.GetComponent<TowerScript> ();
					
					
						Debug.Log ("Search4Match in " + TowersL.Length);
						if (Scrp.OnTheSheelf && Scrp.Num == TowerNum && !FoundMatch) {
								Debug.Log ("FoundMatch");
								Scrp.Reuse ();
			Scrp.gameObject.transform.position = new Vector3(TowerX , TowerY , 0);
								FoundMatch = true;
				}

						}
				if (!FoundMatch) {
						Debug.Log ("!FounMatch");
			Instantiate (Tower [TowerNum], new Vector3 (TowerX , TowerY , 0), transform.rotation);
				}
				}
				}
		}
