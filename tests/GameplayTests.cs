/*
 * Drives the game's scenes through a host that runs frames, moves the mouse and presses keys, then
 * checks the game's components, saved preferences, playing sounds and service calls. The helper
 * properties at the top search by tag on every read, so after a scene reload they always reach the
 * new player, body and towers. Most tests start by loading Gameplay through Play or Host and then
 * script the input frame by frame. EndRun sets the saved totals before the scene loads and then
 * ends a run once with a chosen score, and Achieved reads the achievement list kept by
 * GooglePlayManager.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests
{
    /// <summary>
    /// Looked up again on each access, so a stale player from an earlier scene is never used.
    /// </summary>
    static ThePlayer Player => GameObject.FindWithTag("Player").GetComponent<ThePlayer>();
    static Rigidbody2D Body => Player.GetComponent<Rigidbody2D>();
    static TowerScript[] Towers => GameObject.FindGameObjectsWithTag("Tower").Select(t => t.GetComponent<TowerScript>()).ToArray();

    [Fact]
    public void ExamplePlaysThroughEveryScene()
    {
        Host.Reset();
        // Main must return 0, and its printed output is captured to check that the tutorial scene,
        // a score of 1 and the end panel were reached.
        string output = Play.Output(() => Assert.Equal(0, Program.Main()));
        Assert.Contains("Scene: Tranning", output);
        Assert.Contains("Score: 1", output);
        Assert.Contains("End panel: score", output);
    }

    [Fact]
    public void RunStartSpawnsTheStoredCharacterAndShowsTheBest()
    {
        // In these cases a stored 1 spawns the Black character, while 0 and 3 both spawn Red.
        foreach (var (stored, spawned) in new[] { (1, "Black(Clone)"), (0, "Red(Clone)"), (3, "Red(Clone)") })
        {
            Play.After("Loading");
            PlayerPrefs.SetInt("Player", stored);
            PlayerPrefs.SetInt("BestScore", 42);
            Host.Load("Gameplay");
            var m = Play.Find<Manger>();
            Assert.Equal(spawned, GameObject.FindWithTag("Player").name);
            Assert.Equal("42", m.BestScoreText.text);
            Assert.Equal("0", m.ScoreText.text);
            Assert.True(Play.Playing("GameMusic") && !Play.Playing("Main"));
            // The city number is expected to be picked from 1 to 3 inclusive.
            Assert.InRange(m.CityChanger, 1, 3);
        }
    }

    [Fact]
    public void CrossingScoresTheSquareOfTheSkippedTowers()
    {
        var m = Play.Gameplay();
        Scenes.Tower(0, new Vector3(-5, -6, 0));
        Scenes.Tower(1, new Vector3(-3, -6, 0));
        var hit = Scenes.Tower(2, new Vector3(2, -6, 0)).GetComponent<TowerScript>();
        Host.Frame();
        hit.Crossed();
        // With three towers placed and the third one crossed, the score is 3 squared, which is 9,
        // and it shows both as the score text and as a "+9" bonus.
        Assert.Equal(9, m.Score);
        Assert.Equal("9", m.ScoreText.text);
        Assert.Equal("+9", m.BounsesTxt.text);
        Assert.True(m.BounsesTxt.GetComponent<Animator>().GetBool("Start"));
        // Coins are counted separately from the score: two calls give 2.
        m.AddCoin();
        m.AddCoin();
        Assert.Equal(2, m.Coins);
    }

    [Fact]
    public void PressLinksToTheTowerHoldPullsAndReleasePushes()
    {
        var m = Play.Gameplay();
        // (640, 360) is the centre of the default 1280 by 720 screen.
        Host.Mouse(640, 360);
        Host.Press(KeyCode.Mouse0);
        Host.Frame();
        Assert.True(Player.linked);
        // The third web line point and at least one of the two stick objects must land on (16.5,
        // 16.5).
        Assert.Equal(new Vector3(16.5f, 16.5f, 0), Player.WebLine.GetPosition(2));
        Assert.Contains(new[] { "Stick1", "Stick2" }, s => GameObject.Find(s).transform.position == new Vector3(16.5f, 16.5f, 0));
        Assert.True(Play.Playing("Fx/Linked"));
        // Linking alone scores 1 but does not start the bonus animation.
        Assert.Equal("1", m.ScoreText.text);
        Assert.False(m.BounsesTxt.GetComponent<Animator>().GetBool("Start"));
        Host.Run(.2f);
        // Equal x and y velocity means the pull runs along a 45-degree diagonal, and gravity is
        // off while linked.
        Assert.True(Body.velocity.x > 0 && Body.velocity.x == Body.velocity.y);
        Assert.Equal(0, Body.gravityScale);
        float vx = Body.velocity.x;
        Host.Release(KeyCode.Mouse0);
        Host.Frame();
        // Releasing adds between 10 and 10.5 to the x velocity in one frame and turns gravity back
        // on.
        Assert.InRange(Body.velocity.x - vx, 10, 10.5f);
        Assert.Equal(1, Body.gravityScale);
        Assert.False(Player.linked);

        Play.Tap();
        Host.Press(KeyCode.Mouse0);
        Host.Frame();
        Assert.True(Player.linked);
        // Moving the player to (15, 17) during a second swing must drop the link within one frame
        // and restore gravity.
        Player.transform.position = new Vector3(15, 17, 0);
        Host.Frame();
        Assert.False(Player.linked);
        Assert.Equal(1, Body.gravityScale);
    }

    [Fact]
    public void PressInTheTopOrRightEdgeDoesNothing()
    {
        // (1250, 360) is 30 pixels from the right edge of a 1280-wide screen, and (640, 700) is 20
        // pixels from the top of a 720-high one.
        foreach (var (x, y) in new[] { (1250f, 360f), (640f, 700f) })
        {
            var m = Play.Gameplay();
            Host.Mouse(x, y);
            Host.Press(KeyCode.Mouse0);
            Host.Run(.2f);
            Host.Release(KeyCode.Mouse0);
            Host.Frame();
            Assert.False(Player.linked || Player.Anim.GetBool("Shooting"));
            // Gravity stays at 0 and the score at 0 because neither press counted.
            Assert.Equal(0, Body.gravityScale);
            Assert.Equal("0", m.ScoreText.text);
        }
    }

    [Fact]
    public void HoldingAfterAMissKillsAndTheEndPanelShowsOnce()
    {
        var m = Play.Gameplay();
        Play.Tap();
        // Placing the player at y = 30 makes the held press miss, which plays the miss sound and
        // kills the player.
        Player.transform.position = new Vector3(0, 30, 0);
        Host.Press(KeyCode.Mouse0);
        Host.Run(.1f);
        Assert.True(Play.Playing("Fx/NotLinked"));
        Assert.True(Player.Anim.GetBool("Dead"));
        Host.Run(1.3f);
        // The end panel is still hidden 1.4 s after the press and shown by 1.6 s.
        Assert.False(m.EndPanel.activeSelf);
        Host.Run(.2f);
        Assert.True(m.EndPanel.activeSelf);
        Player.transform.position = new Vector3(0, -7, 0);
        Host.Run(2);
        // Dropping the player below the city after death leaves TotalScore at 1, so the run is
        // added only once.
        Assert.Equal(1, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void HittingATowerKillsOnlyAfterTheFirstSwing()
    {
        Play.Gameplay();
        // Before the first tap a tower on top of the player does no harm; the same setup after a
        // tap kills and plays the hit sound.
        Scenes.Tower(1, Player.transform.position);
        Host.Run(.1f);
        Assert.False(Player.Anim.GetBool("Dead"));
        Play.Gameplay();
        Play.Tap();
        Scenes.Tower(1, Player.transform.position);
        Host.Run(.1f);
        Assert.True(Player.Anim.GetBool("Dead") && Play.Playing("Fx/Hit"));
        Assert.True(GameObject.Find("Hit(Clone)"));
        // The hit effect object must be gone within 1 s.
        Host.Run(1);
        Assert.False(GameObject.Find("Hit(Clone)"));
    }

    [Fact]
    public void FallingBelowTheCityKills()
    {
        var m = Play.Gameplay();
        // The death line lies between y = -6.4, which is survived, and y = -6.6, which kills.
        Player.transform.position = new Vector3(0, -6.4f, 0);
        Host.Frame();
        Assert.False(Player.Anim.GetBool("Dead"));
        Player.transform.position = new Vector3(0, -6.6f, 0);
        // The end panel shows within 1.6 s of the fall, in line with the 1.4 to 1.6 s window in
        // the miss test.
        Host.Run(1.6f);
        Assert.True(Player.Anim.GetBool("Dead") && m.EndPanel.activeSelf);
    }

    [Fact]
    public void TowersAheadAskForTheNextAndTowersBehindGoOnTheShelf()
    {
        Play.Gameplay();
        // A tower at x = 20 lies ahead; within 0.5 s exactly one new tower must appear beyond it,
        // at x from 23 to 30 and y from -8 to -5.
        Scenes.Tower(4, new Vector3(20, -6, 0));
        var counted = Scenes.Tower(1, new Vector3(-11, -6, 0)).GetComponent<TowerScript>();
        var uncounted = Scenes.Tower(2, new Vector3(-11, -6, 0)).GetComponent<TowerScript>();
        // Of the two towers left behind at x = -11, only the one marked Counted is expected to go
        // on the shelf.
        counted.Counted = true;
        Host.Run(.5f);
        var added = Towers.Single(t => t.transform.position.x > 20).transform.position;
        Assert.InRange(added.x, 23, 30);
        Assert.InRange(added.y, -8, -5);
        Assert.True(counted.OnTheSheelf);
        Assert.False(uncounted.OnTheSheelf);
    }

    [Fact]
    public void NewTowerMirrorsTheHeightAndReusesShelvedTowers()
    {
        var m = Play.Gameplay();
        // Twenty towers placed from x = 0 at height -5.2 must each land 5 to 12 units to the right
        // and between 2 and 0.5 units lower, that is y from -7.2 to -5.7.
        for (int i = 0; i < 20; i++) m.NewTower(0, -5.2f);
        foreach (var t in Towers.Where(t => t.transform.position.x < 15))
        {
            Assert.InRange(t.transform.position.x, 5, 12);
            Assert.InRange(t.transform.position.y, -7.2f, -5.7f);
        }
        // With every tower counted, shelved and older, the next NewTower call must reuse one
        // instead of adding one, and the reused tower has all three flags cleared.
        foreach (var t in Towers) t.Counted = t.OnTheSheelf = t.older = true;
        int count = Towers.Length;
        m.NewTower(100, -6);
        Assert.Equal(count, Towers.Length);
        var reused = Towers.Single(t => t.transform.position.x > 100);
        Assert.False(reused.Counted || reused.OnTheSheelf || reused.older);
    }

    [Fact]
    public void SmallBuildingsAppearOnlyWhenReady()
    {
        foreach (bool ready in new[] { false, true })
        {
            var m = Play.Gameplay();
            for (int i = 0; i < 40; i++)
            {
                // The flag is set again before each of the 40 placements, spaced 20 units apart.
                m.SmallBuilding = ready;
                m.NewTower(i * 20, -6);
            }
            Assert.Equal(ready, Towers.Any(t => t.Small));
        }
    }

    /// <summary>
    /// The saved total, best and unlock values are set before Gameplay loads, and the score is set
    /// directly before EndGame runs.
    /// </summary>
    static Manger EndRun(int score, int total = 0, int best = 0, int unlocked = 0)
    {
        Play.After("Loading");
        PlayerPrefs.SetInt("TotalScore", total);
        PlayerPrefs.SetInt("BestScore", best);
        PlayerPrefs.SetInt("BlackUnlock", unlocked);
        Host.Load("Gameplay");
        var m = Play.Find<Manger>();
        m.Score = score;
        m.EndGame();
        return m;
    }

    /// <summary>
    /// Achievements are recorded as "ACHIEVEMENT_ID_" followed by their number.
    /// </summary>
    static bool Achieved(int n) => GooglePlayManager.Instance.Achievements.Contains("ACHIEVEMENT_ID_" + n);

    [Fact]
    public void FirstRunRecordCountsForAchievements()
    {
        // A first run of 25 with all totals at 0 earns achievements 1 and 2 but not 3.
        EndRun(25);
        Assert.True(Achieved(1) && Achieved(2));
        Assert.False(Achieved(3));
    }

    [Fact]
    public void EndGameAddsProgressAndSavesANewBest()
    {
        string output = Play.Output(() => EndRun(10, 3740));
        var m = Play.Find<Manger>();
        // 3740 + 10 = 3750, and 3750 / 15000 = 0.25, shown as a bar scale of .25 and "25 %".
        Assert.Equal(3750, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(.25f, m.Progrs.transform.localScale.x, 4);
        Assert.Equal("25 %", m.PrgrsTxt.text);
        Assert.True(m.EndPanel.activeSelf && m.HighScore.activeSelf);
        Assert.Equal(("10", "10"), (m.EndScore.text, m.EndBest.text));
        Assert.Equal(10, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(10, GooglePlayManager.Instance.Scores["LEADERBOARD_ID"]);
        Assert.Contains("Analytics gameOver HighScore=10", output);
        // Calling EndGame a second time must not add the score again.
        m.EndGame();
        Assert.Equal(3750, PlayerPrefs.GetInt("TotalScore"));

        m = EndRun(5, 100, 10);
        // 100 + 5 = 105, and 105 / 15000 = 0.007, shown as "0.7 %"; a best of 10 is kept because 5
        // is lower.
        Assert.Equal("0.7 %", m.PrgrsTxt.text);
        Assert.Equal(("5", "10"), (m.EndScore.text, m.EndBest.text));
        Assert.False(m.HighScore.activeSelf);
        Assert.Equal(10, PlayerPrefs.GetInt("BestScore"));
    }

    [Fact]
    public void EndGameUnlocksBlackOnceAndEveryAchievement()
    {
        // 14000 + 1000 = 15000 reaches 100 %, which unlocks Black, shows its image and earns all 8
        // achievements.
        var m = EndRun(1000, 14000);
        Assert.Same(m.BlackLock, m.NewChrImg.sprite);
        Assert.Equal("100 %", m.PrgrsTxt.text);
        Assert.Equal(1, PlayerPrefs.GetInt("BlackUnlock"));
        Assert.All(Enumerable.Range(1, 8), n => Assert.True(Achieved(n)));
        // Once Black is already unlocked, the progress panel stays hidden and no new character
        // image is set.
        m = EndRun(5, 15000, 1000, 1);
        Assert.False(m.CharacterProgPanel.activeSelf);
        Assert.Null(m.NewChrImg.sprite);
    }

    [Fact]
    public void PauseStopsTimeAndBackRestartsAfterTheEnd()
    {
        var m = Play.Gameplay();
        // A body moving at 3 must not move during 1 s at timeScale 0, and no new tower may appear.
        Body.velocity = new Vector2(3, 0);
        m.Pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(m.PausePanel.activeSelf);
        var at = Player.transform.position;
        Host.Run(1);
        Assert.Equal(at, Player.transform.position);
        Assert.Single(Towers);
        // Escape resumes while paused and pauses again while playing.
        Play.Tap(KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);
        Assert.False(m.PausePanel.activeSelf);
        Play.Tap(KeyCode.Escape);
        Assert.True(m.PausePanel.activeSelf);

        m.EndGame();
        // After the run has ended, Escape reloads the scene, so a new Manger is found; Retry does
        // the same after one frame.
        Play.Tap(KeyCode.Escape);
        Assert.NotSame(m, Play.Find<Manger>());
        m = Play.Find<Manger>();
        m.Retry();
        Host.Frame();
        Assert.NotSame(m, Play.Find<Manger>());
    }

    [Fact]
    public void ShareSendsTheBestInTheDeviceLanguage()
    {
        var m = Play.Gameplay();
        PlayerPrefs.SetInt("BestScore", 77);
        // The best of 77 is read from preferences at share time, and the text switches with the
        // host's language.
        Assert.Contains("Share [AlSpider] My HighScore is 77 in Alspider", Play.Output(m.Share));
        Host.Language = SystemLanguage.Arabic;
        Assert.Contains("Share [السبدير] جمعت  77 نقطة", Play.Output(m.Share));
    }

    [Fact]
    public void CityLookFollowsTheCityNumber()
    {
        foreach (int city in new[] { 1, 2, 3 })
        {
            var m = Play.Gameplay(false);
            m.CityChanger = city;
            Host.Frame();
            var tile = GameObject.Find("BG_1").GetComponent<SpriteRenderer>();
            var far = GameObject.Find("BG_4").GetComponent<SpriteRenderer>();
            var look = tile.GetComponent<ChangeSprite>();
            // City 1 keeps the tile's sprite null, while cities 2 and 3 use the ChangeSprite
            // component's City2 and City3 sprites.
            Assert.Same(city == 1 ? null : city == 2 ? look.City2 : look.City3, tile.sprite);
            Assert.Null(far.sprite);
            // The Color32 values become floats divided by 255 (221 gives about 0.867), and the
            // comparison checks each field exactly.
            Color tint = city == 2 ? new Color32(221, 171, 124, 255) : city == 3 ? new Color32(66, 114, 165, 255) : new Color(1, 1, 1, 1);
            Assert.Equal(tint, far.color);
            // Only city 1 leaves the player white and the web colour at its default; by 1 s the
            // ChangeSprite component has disabled itself.
            Assert.Equal(city == 1, Player.GetComponent<SpriteRenderer>().color.Equals(new Color(1, 1, 1, 1)));
            Assert.Equal(city == 1, Player.WebLine.startColor.Equals(default(Color)));
            Host.Run(1);
            Assert.False(look.enabled);
        }
    }

    [Fact]
    public void CameraAndBackgroundFollowThePlayer()
    {
        Play.Gameplay();
        var tile = GameObject.Find("BG_1");
        Body.velocity = new Vector2(5, 0);
        Host.Frame();
        // With the player at x velocity 5, the background tile moves at -1.
        Assert.Equal(-1, tile.GetComponent<Rigidbody2D>().velocity.x, 3);
        var cam = Camera.main.transform.position;
        // The camera is expected at the player's x plus 6, at y = 0 and z = -10.
        Assert.Equal((Player.transform.position.x + 6, 0f, -10f), (cam.x, cam.y, cam.z));
        Body.velocity = Vector2.zero;
        float x = tile.transform.position.x;
        Player.transform.position = new Vector3(x + 27.9f, 0, 0);
        Host.Frame();
        // The tile stays put while the player is 27.9 units past it and jumps about 102 units
        // ahead once the player is 28.1 past.
        Assert.InRange(tile.transform.position.x - x, -.1f, .1f);
        Player.transform.position = new Vector3(x + 28.1f, 0, 0);
        Host.Frame();
        Assert.InRange(tile.transform.position.x - x, 101.9f, 102.1f);
    }
}
