/*
 * Starts a Google Play connection on entry and moves to the Home scene on whichever comes first,
 * the connection result or a timeout. The outcome is recorded in the shared Logedin flag.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
    GooglePlayServece GooglePlayServece;
    bool OnMobile = false;

    void Start()
    {
        OnMobile = true;
        GooglePlayServece = GameObject.Find("Play&Ads").GetComponent<GooglePlayServece>();
        // Subscribed before Connect so a quick result is not missed.
        GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
        GooglePlayConnection.Instance.Connect();
        if (!OnMobile)
        {
            Invoke("GoToHome", 3f);
        }
        else
        {
            Invoke("GoToHome", 15f);
        }
    }
    void ActionConnectionResultReceived(GooglePlayConnectionResult result)
    {
        if (result.IsSuccess)
        {
            Debug.Log("Connected!");
            GooglePlayServece.Logedin = true;
            Application.LoadLevel("Home");
        }
        else
        {
            Debug.Log("Cnnection failed with code: " + result.code.ToString());
            GooglePlayServece.Logedin = false;
            Application.LoadLevel("Home");
        }
    }

    void GoToHome()
    {
        // Reaching the timeout counts as not signed in.
        GooglePlayServece.Logedin = false;
        Application.LoadLevel("Home");
    }

    void OnDestroy()
    {
        // The event is static, so without this it would still call into this object after Home
        // loads.
        GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
    }
}
