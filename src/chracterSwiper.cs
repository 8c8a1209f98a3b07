/*
 * Drives a character-select button from PlayerPrefs. "Player" holds the choice: 0 shows RedLock, 1
 * shows BlackLock, and 3 shows Locked with progress text. BlackUnlocked is true only when
 * "BlackUnlock" is 1. Start shows the saved choice, and Charcter steps to the next choice on each
 * press and saves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class chracterSwiper: MonoBehaviour
{
    public Sprite BlackLock;
    public Sprite RedLock;
    public Sprite Locked;
    public bool BlackUnlocked;
    UnityEngine.UI.Image spr;

    public Text PrgrsTxt;
    float Prog;
    void Start()
    {
        if (PlayerPrefs.GetInt("BlackUnlock") == 1)
        {
            BlackUnlocked = true;
        }
        spr = GetComponent<UnityEngine.UI.Image>();


        int TScore = PlayerPrefs.GetInt("TotalScore");

        // Progress is TotalScore as a percent of 15000, cut to one decimal. For a score of 4321:
        // 4321/15000 is 0.288066, times 1000 truncates to 288, over 10 gives 28.8. Scores above
        // 15000 give more than 100.
        float ProgDeblayer = TScore / 15000F;
        int ProgInt = (int)(ProgDeblayer * 1000);

        Prog = ProgInt / 10F;
        // Any other saved value, such as 2, sets neither sprite nor text here.
        if (PlayerPrefs.GetInt("Player") == 1)
        {
            spr.sprite = BlackLock;
            PrgrsTxt.text = string.Empty;
        }
        else if (PlayerPrefs.GetInt("Player") == 0)
        {
            spr.sprite = RedLock;
            PrgrsTxt.text = string.Empty;

        }
        else if (PlayerPrefs.GetInt("Player") == 3)
        {
            spr.sprite = Locked;
            PrgrsTxt.text = Prog.ToString() + " %";
        }
    }

    void Update()
    {


    }

    /// <summary>
    /// When unlocked, the choice toggles between 0 and 1. Value 3 always goes to 0. Anything else,
    /// including 0 while still locked, goes to 3, so a locked player cycles 0 and 3.
    /// </summary>
    public void Charcter()
    {
        if (BlackUnlocked == true && PlayerPrefs.GetInt("Player") == 0)
        {
            Debug.Log(1);
			spr.sprite = BlackLock;
			PlayerPrefs.SetInt("Player", 1);
			PrgrsTxt.text = string.Empty;

		}
        else if (BlackUnlocked == true && PlayerPrefs.GetInt("Player") == 1)
        {
            Debug.Log(2);

            spr.sprite = RedLock;
		    PlayerPrefs.SetInt("Player", 0);
			PrgrsTxt.text = string.Empty;


        }
        else if (PlayerPrefs.GetInt("Player") == 3 )
        {
            Debug.Log(3);
            spr.sprite = RedLock;
            PlayerPrefs.SetInt("Player", 0);
            PrgrsTxt.text = string.Empty;

        }

		else
        {
            Debug.Log(4);
          
            spr.sprite = Locked;
            // Reuses Prog from Start, so score gained after Start is not shown.
            PrgrsTxt.text = Prog.ToString() + " %";
            PlayerPrefs.SetInt("Player", 3);


        }



    }

}
