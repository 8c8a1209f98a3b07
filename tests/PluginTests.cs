using System.Linq;
using UnityEngine;
using Xunit;

public class PluginTests
{
    /// <summary>
    /// Passes when the summed absolute difference of the three axes is under 1e-3, and prints the
    /// vector on failure.
    /// </summary>
    static void Near(float x, float y, float z, Vector3 v) =>
        Assert.True(System.Math.Abs(v.x - x) + System.Math.Abs(v.y - y) + System.Math.Abs(v.z - z) < 1e-3, v.ToString());

    [Fact]
    public void PlayServiceSignsInUnlocksPostsAndSchedules()
    {
        Host.Reset();
        var service = new GameObject("Play&Ads").AddComponent<GooglePlayServece>();
        // A non-zero answer makes sign-in fail and zero makes it succeed, as the next asserts
        // check.
        GooglePlayConnection.Answer = 4;
        service.SignIn();
        Assert.False(service.Logedin);
        GooglePlayConnection.Answer = 0;
        service.SignIn();
        Assert.True(service.Logedin);
        for (int n = 1; n <= 8; n++) service.UnlockAchievement(n);
        Assert.Equal(Enumerable.Range(1, 8).Select(n => "ACHIEVEMENT_ID_" + n), GooglePlayManager.Instance.Achievements.OrderBy(a => a));
        service.PostScore(30);
        Assert.Equal(30, GooglePlayManager.Instance.Scores["LEADERBOARD_ID"]);
        service.DeleteProg4Test();
        Assert.Empty(GooglePlayManager.Instance.Achievements);

        service.LocalNotification(2, "Hi");
        // The delay is in hours: 2 becomes 7200 seconds.
        Assert.Equal(("Hi", 7200), AndroidNotificationManager.instance.Scheduled.Select(r => (r.message, r.seconds)).Single());
        service.CancelALlLocalNotification();
        Assert.Empty(AndroidNotificationManager.instance.Scheduled);

        // Connected only marks the service signed in when the connection itself is connected, so
        // logging out, reconnecting and clearing the user each flip it.
        service.LogOut();
        service.Connected();
        Assert.False(service.Logedin);
        GooglePlayConnection.Instance.Connect();
        service.Connected();
        Assert.True(service.Logedin);
        service.ClearUser();
        service.Connected();
        Assert.False(service.Logedin);
    }

    /// <summary>
    /// T is added last so the callback configures a button that already has its collider, renderer
    /// and tag; the back button gets no DefaultPreviewButton.
    /// </summary>
    static void Button<T>(float x, float y, System.Action<T> set) where T : Component
    {
        var button = new GameObject(typeof(T).Name) { tag = "Button" };
        button.transform.position = new Vector3(x, y, 0);
        button.AddComponent<Collider>();
        if (typeof(T) != typeof(SA_BackButton)) button.AddComponent<DefaultPreviewButton>();
        button.AddComponent<SpriteRenderer>();
        set(button.AddComponent<T>());
    }

    /// <summary>
    /// The pixel positions used below assume 72 pixels per world unit around the centre (640, 360):
    /// 856 is 216 pixels right, so it hits the button at x = 3.
    /// </summary>
    static void Click(float x, float y)
    {
        Host.Mouse(x, y);
        Play.Tap();
    }

    [Fact]
    public void LoaderAndClickActionsLoadOpenAndSend()
    {
        Host.Reset();
        Host.Register("A", () =>
        {
            Make.Camera();
            Button<SALoadedSceneOnClick>(0, 0, b => b.levelName = "B");
            Button<SAOpenUrlOnClick>(3, 0, b => b.url = "https://example.com");
            var receiver = new GameObject("Receiver").AddComponent<LevelManger>().gameObject;
            Button<SASendMessageOnClick>(-3, 0, b => { b.Reciver = receiver; b.MethodName = "Click"; });
            Button<SASendMessageOnClick>(0, 3, b => { b.Reciver = receiver; b.MethodName = "Missing"; });
        });
        Host.Register("B", () => new GameObject("Marker"));
        Host.Load("A");
        Assert.Contains("OpenURL https://example.com", Play.Output(() => Click(856, 360)));
        // The receiver's Click method plays the "Click" sound.
        Click(424, 360);
        Assert.True(Play.Playing("Click"));
        // The button at y = 3 sends a method the receiver lacks, and the level stays "A".
        Click(640, 576);
        Assert.Equal("A", Application.loadedLevelName);
        Click(640, 360);
        Assert.Equal("B", Application.loadedLevelName);

        var loader = SALevelLoader.instance;
        var marker = GameObject.Find("Marker");
        // Restart reloads "B", so the marker becomes a new object.
        loader.Restart();
        Host.Frame();
        Assert.NotSame(marker, GameObject.Find("Marker"));
        loader.LoadLevel("A");
        Host.Frame();
        Assert.Equal("A", Application.loadedLevelName);
        // The loader survives loading "A", so the same instance stays in use.
        Assert.Same(loader, SALevelLoader.instance);
    }

    [Fact]
    public void BackButtonStaysOnceAndGoesBackToTheFirstScene()
    {
        Host.Reset();
        // firstLevel is static and would otherwise carry over from earlier runs.
        SA_BackButton.firstLevel = string.Empty;
        System.Action scene = () => { Make.Camera(); Button<SA_BackButton>(0, 0, b => { }); };
        Host.Register("A", scene);
        Host.Register("B", scene);
        Host.Load("A");
        Host.Run(.1f);
        var back = Play.Find<SA_BackButton>();
        // On the first scene the back button hides itself and turns off its collider, so the click
        // below leaves the level at "A".
        Assert.False(back.GetComponent<Renderer>().enabled || back.GetComponent<Collider>().enabled);
        Click(640, 360);
        Assert.Equal("A", Application.loadedLevelName);
        Host.Load("B");
        Host.Run(.1f);
        // Only one Button-tagged object exists in "B" and it is the one from "A": the first button
        // is kept and the new scene's copy is removed.
        Assert.Same(back, GameObject.FindGameObjectsWithTag("Button").Single().GetComponent<SA_BackButton>());
        Assert.True(back.GetComponent<Renderer>().enabled && back.GetComponent<Collider>().enabled);
        Click(640, 360);
        Assert.Equal("A", Application.loadedLevelName);
    }

    [Fact]
    public void LabelsSetEveryMeshAndReadTheFirst()
    {
        Host.Reset();
        var label = new GameObject("Label").AddComponent<SA_Label>();
        // With no child meshes the label reads as empty.
        Assert.Equal("", label.text);
        // Setting the text writes every child mesh; reading it returns the first.
        for (int i = 0; i < 2; i++) new GameObject("Mesh").AddComponent<TextMesh>().transform.parent = label.transform;
        label.text = "Hi";
        Assert.All(label.GetComponentsInChildren<TextMesh>(), t => Assert.Equal("Hi", t.text));
        Assert.Equal("Hi", label.text);

        Assert.Equal("", SA_StatusBar.text);
        SA_StatusBar.text = "ignored";
        var bar = new GameObject("Bar").AddComponent<SA_StatusBar>();
        bar.title = bar.gameObject.AddComponent<TextMesh>();
        bar.shadow = new GameObject("Shadow").AddComponent<TextMesh>();
        SA_StatusBar.text = "Go";
        Assert.Equal(("Go", "Go", "Go"), (bar.title.text, bar.shadow.text, SA_StatusBar.text));
    }

    [Fact]
    public void TextureChangesOnlyItsOwnRenderer()
    {
        Host.Reset();
        // Both renderers share this material, so the asserts show that setting a's texture changes
        // neither b nor the shared material.
        var shared = new Material();
        SA_Texture Textured()
        {
            var g = new GameObject("Textured");
            g.AddComponent<SpriteRenderer>().material = shared;
            return g.AddComponent<SA_Texture>();
        }
        SA_Texture a = Textured(), b = Textured();
        var texture = new Texture2D(1, 1);
        a.texture = texture;
        Assert.Same(texture, a.texture);
        Assert.Null(b.texture);
        Assert.Null(shared.mainTexture);
    }

    [Fact]
    public void ScreenPlacementPutsObjectsAtTheAnchors()
    {
        Host.Reset();
        Make.Camera();
        var target = new GameObject("Target");
        target.transform.position = new Vector3(1, 1, 2);
        // With offset (64, 36), or 0.889 and 0.5 units, each anchor moves inward: UpperLeft goes
        // from (-8.889, 5) to (-8, 4.5). Index i maps to column i % 3 and row i / 3.
        float[] xs = { -8, .889f, 8 }, ys = { 4.5f, -.5f, -4.5f };
        for (int i = 0; i < 9; i++)
        {
            target.ScreenPlacement((ScreenPosition)i, new Vector2(64, 36));
            Near(xs[i % 3], ys[i / 3], 2, target.transform.position);
        }
        target.ScreenPlacement(ScreenPosition.UpperLeft);
        Near(-8.889f, 5, 2, target.transform.position);
        target.transform.ScreenPlacement(ScreenPosition.LowerRight);
        Near(8.889f, -5, 2, target.transform.position);
        var other = Make.Camera("Other", 10);
        target.ScreenPlacement(ScreenPosition.Middle, other);
        Near(10, 0, 2, target.transform.position);
        // From the camera at x = 10, Left lands at 10 - 8.889 + 0.889 = 2.
        target.transform.ScreenPlacement(ScreenPosition.Left, new Vector2(64, 36), other);
        Near(2, -.5f, 2, target.transform.position);
    }

    [Fact]
    public void ScaleModifierFitsTheScreenWidth()
    {
        Host.Reset();
        XScaleModifayer Scaled(string name, float width, bool downOnly, bool startOnly)
        {
            var g = new GameObject(name);
            g.transform.localScale = new Vector3(width, 1, 1);
            g.AddComponent<SpriteRenderer>();
            var x = g.AddComponent<XScaleModifayer>();
            x.scaleDownOnly = downOnly;
            x.calulateStartOnly = startOnly;
            return x;
        }
        Host.Register("S", () =>
        {
            Make.Camera();
            Scaled("Fitted", 2, false, false);
            Scaled("Narrow", .5f, true, true);
            Scaled("Once", 2, true, true);
        });
        Host.Load("S");
        // Width the camera's view fits both "Fitted" and "Once" to on load.
        float fitted = 1.7778f;
        Assert.Equal(fitted, GameObject.Find("Fitted").transform.localScale.x, 3);
        // With scaleDownOnly, a width already below the fit is left at 0.5.
        Assert.Equal(.5f, GameObject.Find("Narrow").transform.localScale.x);
        Assert.Equal(fitted, GameObject.Find("Once").transform.localScale.x, 3);
        GameObject.Find("Fitted").transform.localScale = new Vector3(4, 1, 1);
        GameObject.Find("Once").transform.localScale = new Vector3(4, 1, 1);
        // "Fitted" recomputes each update and snaps back, while calulateStartOnly keeps "Once" at
        // 4.
        Host.Run(.05f);
        Assert.Equal(fitted, GameObject.Find("Fitted").transform.localScale.x, 3);
        Assert.Equal(4, GameObject.Find("Once").transform.localScale.x);
    }
}
