using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the first scene and runs frames of 1/60 s with taps, printing
/// what a player would see.
/// </summary>
public static class Program
{
    static string shown = "";

    public static int Main()
    {
        Scenes.Register();
        Host.Load("Splash");
        Wait("Story", 5);
        Host.Run(1);
        Tap();
        Wait("Home", 20);
        Object.FindObjectOfType<HomeManger>().Play();
        Wait("Tranning", 1);
        Host.Run(3);
        var button = GameObject.Find("Buttons").GetComponent<LevelManger>();
        button.AfterTime(.5f);
        button.GoToAfter("Gameplay");
        Wait("Gameplay", 2);

        var manger = Object.FindObjectOfType<Manger>();
        string score = "";
        for (int frame = 0; frame < 60 * 60 && !manger.EndPanel.activeSelf; frame++)
        {
            // Press, hold for half a second, release, then fly for half a second.
            if (frame % 60 == 20) Host.Press(KeyCode.Mouse0);
            if (frame % 60 == 50) Host.Release(KeyCode.Mouse0);
            Host.Frame();
            if (manger.ScoreText.text != score) System.Console.WriteLine("Score: " + (score = manger.ScoreText.text));
        }
        if (!manger.EndPanel.activeSelf) return 1;
        System.Console.WriteLine("End panel: score " + manger.EndScore.text + ", best " + manger.EndBest.text + ", progress " + manger.PrgrsTxt.text);
        return 0;
    }

    static void Tap()
    {
        Host.Mouse(Screen.width / 2, Screen.height / 2);
        Host.Press(KeyCode.Mouse0);
        Step();
        Host.Release(KeyCode.Mouse0);
        Step();
    }

    /// <summary>Runs frames until the scene is loaded, printing each scene as it comes.</summary>
    static void Wait(string scene, float seconds)
    {
        for (int i = 0; i < seconds * 60 && Application.loadedLevelName != scene; i++) Step();
        if (Application.loadedLevelName != scene) throw new System.Exception(scene + " did not load");
    }

    static void Step()
    {
        if (shown != Application.loadedLevelName) System.Console.WriteLine("Scene: " + (shown = Application.loadedLevelName));
        Host.Frame();
        if (shown != Application.loadedLevelName) System.Console.WriteLine("Scene: " + (shown = Application.loadedLevelName));
    }
}
