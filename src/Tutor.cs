/*
 * Plays a scripted tutorial that swings the Player-tagged object on a web line twice, then reloads
 * the current scene. Start stores 1 under "Traning", hides the line by giving it zero width, and
 * launches PlayTutor. The coroutine moves the hand hints, prompt text, animator flags and score,
 * and sets speed. Update reads speed each frame to move the player and show or hide the line.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutor : MonoBehaviour
{
   
   
    public Text Score;
    ThePlayer ThePlayer;
  Manger Manger;
    public GameObject Hand1;
    public GameObject Hand2;
    public GameObject WebTutor;
    public LineRenderer TutorWebLine;
    public Text How;

    /// <summary>
    /// Sign only matters: positive swings up-right with the line shown, negative falls down-right
    /// with it hidden, zero (the start value) leaves the player still.
    /// </summary>
    int speed;

    void Start()
    {
       
        PlayerPrefs.SetInt("Traning", 1);
        TutorWebLine.sortingLayerName = "Default";
        TutorWebLine.sortingOrder = 4;
        // Zero width keeps the line invisible until the first swing sets it to 0.1.
        TutorWebLine.SetWidth(0, 0);
        Hand2.SetActive(false);
        Hand1.SetActive(true);
        ThePlayer = GameObject.FindWithTag("Player").GetComponent<ThePlayer>();
        StartCoroutine(PlayTutor());
    }

/// <summary>
/// At speed 1 for the 3-second hold, the player moves about 3.9 units right and 3 up along its own
/// axes. Time.deltaTime follows the 0.9 time scale.
/// </summary>
void Update()
    {
        WebTutor.transform.position = ThePlayer.gameObject.transform.position;
        // Line point 0 follows the player at a fixed offset. Point 1 is set only by the coroutine.
        TutorWebLine.SetPosition(0, ThePlayer.gameObject.transform.position + new Vector3(0.655f, 0.518f));

        if (speed > 0)
        {
            TutorWebLine.SetWidth(0.1f, 0.1f);
            ThePlayer.gameObject.transform.Translate(new Vector3(1.3f, 1f, 0) * Time.deltaTime);
        }
        else if (speed < 0)
        {
            TutorWebLine.SetWidth(0f, 0f);
            ThePlayer.gameObject.transform.Translate(new Vector3(1.3f, -1f, 0) * Time.deltaTime);
        }
    }

    /// <summary>
    /// The waits use scaled time. At timeScale 0.9, the 15.8 seconds of scripted waits take about
    /// 17.6 real seconds.
    /// </summary>
    IEnumerator PlayTutor()
    {
        Time.timeScale = .9f;
        yield return new WaitForSeconds(1.0f);
        Time.timeScale = .9f;
        Hand1.SetActive(false);

        Hand2.SetActive(true);
        How.text = "touch and hold";
        yield return new WaitForSeconds(1.0f);

        WebTutor.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        // First anchor point for the web; the second swing uses (7.17, 3.29).
        TutorWebLine.SetPosition(1, new Vector3(0.2f, 4.3f, 0));
        WebTutor.SetActive(true);
        ThePlayer.Anim.SetTrigger("Shooting");
        yield return new WaitForSeconds(0.1f);
        WebTutor.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        ThePlayer.Anim.SetBool("Linked", true);
        Score.text = "1";
        speed = 1;
        yield return new WaitForSeconds(3.0f);
        ThePlayer.Anim.SetBool("Linked", false);
        speed = -1;
        Hand2.SetActive(false);

        Hand1.SetActive(true);
        How.text = "release";


        yield return new WaitForSeconds(4.0f);
        TutorWebLine.SetPosition(1, new Vector3(7.17f, 3.29f, 0));
        WebTutor.SetActive(true);
        ThePlayer.Anim.SetTrigger("Shooting");
        yield return new WaitForSeconds(0.1f);
        WebTutor.SetActive(false);
        ThePlayer.Anim.SetBool("Linked", true);
        Score.text = "2";
        speed = 1;

        Hand2.SetActive(true);
        Hand1.SetActive(false);
        How.text = "touch and hold";


        yield return new WaitForSeconds(3.0f);
        ThePlayer.Anim.SetBool("Linked", false);
        speed = -1;

        Hand2.SetActive(false);

        Hand1.SetActive(true);
        How.text = "release";
        yield return new WaitForSeconds(3.0f);
        // Reloads the same scene, so the tutorial restarts from Start.
        Application.LoadLevel(Application.loadedLevelName);
    }
}
