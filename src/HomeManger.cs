/*
 * Runs the main menu scene. On start it finds the GooglePlayServece component on the object named
 * Play&Ads, cancels pending local notifications and schedules four new ones in Arabic or English
 * depending on the system language, and posts the saved best score when logged in. It also
 * switches the music from game to menu and applies the Audio preference, which it shares through
 * PlayerPrefs with the gameplay scene. Escape closes the info panel if it is open and otherwise
 * toggles the quit panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeManger : MonoBehaviour {
	
	public Image SoundPtn; 
	public Sprite SoundOff;
	public Sprite SoundOn;

	public GameObject	QuitPanel;
	public GameObject InfoBack;
	GooglePlayServece GooglePlayServece;


	// Use this for initialization
	void Start () {
	
		// timeScale is global and survives scene loads, and the gameplay Pause method sets it to
		// 0, so the menu sets it back to 1.
		Time.timeScale = 1;
		GooglePlayServece = GameObject.Find ("Play&Ads").GetComponent<GooglePlayServece> ();
		GooglePlayServece.CancelALlLocalNotification ();
		if (Application.systemLanguage == SystemLanguage.Arabic) {
			GooglePlayServece.LocalNotification (5, "انت مابتجيش ليه ؟ .. مش تبقى تيجى");
			GooglePlayServece.LocalNotification (24, "ارجع يابنى ... هو انت فاكر انو دخول الحمام زى خروجه");
			GooglePlayServece.LocalNotification (48, "انا فاضى! .. فقلت اجى اتنطط عليك شويه");
			GooglePlayServece.LocalNotification (96, "فلان جاب اعلى منك.. تعاله مرمطه");
		} else {
			GooglePlayServece.LocalNotification (24, "Come and Jump Around with Me");
			GooglePlayServece.LocalNotification (5, "We Miss You Here! Come Back and Play Again");
			GooglePlayServece.LocalNotification (48, "It's Been a While Since We Saw You. Come and Give it a Try");
			GooglePlayServece.LocalNotification (96, "Hello Anybody Here? I'm Feeling Left Out");

		}
		if(GooglePlayServece.Logedin) GooglePlayServece.PostScore (PlayerPrefs.GetInt("BestScore"));
		Fabric.EventManager.Instance.PostEvent ("Main");
					Fabric.EventManager.Instance.PostEvent ("GameMusic", Fabric.EventAction.StopSound);

		// Values other than 1 or 0 leave the volume and sprite unchanged; MusicSave writes 1 on
		// the first start.
		if(PlayerPrefs.GetInt("Audio") == 1) {
					AudioListener.volume = 1;
					SoundPtn.overrideSprite = SoundOn;
				} else if (PlayerPrefs.GetInt("Audio") == 0) {
					AudioListener.volume = 0;		
					SoundPtn.overrideSprite = SoundOff;
				}
	}
	public void Achivment(){
		GooglePlayServece.ShowAchievements ();
	}
	
	public void Leaderbord(){
		GooglePlayServece.ShowLeaderboard ();
		}

	// Update is called once per frame
	void Update () {
				if (Input.GetKeyDown (KeyCode.Escape)) {
						Click ();
						if (InfoBack.activeSelf) {
								InfoBack.SetActive (false);
						} else {
								QuitPanel.SetActive (!QuitPanel.activeSelf);
						}
				}
	}
public void Click(){
						Fabric.EventManager.Instance.PostEvent ("Click");
				}
public void Play(){
	// Traning equal to 1 loads Gameplay directly; any other value, including the unset default 0,
	// loads the Tranning scene.
	if(PlayerPrefs.GetInt("Traning") == 1) Application.LoadLevel("Gameplay");
	else Application.LoadLevel("Tranning");
	}

public void Quit(){
				Application.Quit ();
				}

public void Mute(){
	// The decision uses the current listener volume rather than the saved pref, so any nonzero
	// volume counts as on.
	if(AudioListener.volume == 0) {
					AudioListener.volume = 1;
					PlayerPrefs.SetInt("Audio",1);	
					SoundPtn.overrideSprite = SoundOn;

				} else {
					AudioListener.volume = 0;		
					PlayerPrefs.SetInt("Audio",0);	
					SoundPtn.overrideSprite = SoundOff;
				}
}
}
