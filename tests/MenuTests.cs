/*
 * Walks the menu scenes (splash, story, loading, home, tutorial) by loading them, running frames
 * and timed spans, and tapping keys, then checks which level is loaded and what the menu
 * components show. Sign-in depends on the answer given to GooglePlayConnection: in these tests 0
 * leads to a signed-in state, while other values and null do not. The Home helper prepares the
 * Home scene with a chosen answer and runs one frame so that its start-up code has run before the
 * checks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static string Level => Application.loadedLevelName;

    static HomeManger Home(int? answer = 0)
    {
        Play.After("Home", answer);
        Host.Frame();
        return Play.Find<HomeManger>();
    }

    [Fact]
    public void ScenesMoveOnAfterTheirTime()
    {
        Play.Load("Splash");
        GooglePlayConnection.Answer = null;
        // Splash switches to Story between 1.9 s and 2.1 s.
        Host.Run(1.9f);
        Assert.Equal("Splash", Level);
        Host.Run(.2f);
        Assert.Equal("Story", Level);
        // Story is still showing 15.8 s after the 2.1 s check and has moved on to Loading 0.3 s
        // later.
        Host.Run(15.8f);
        Assert.Equal("Story", Level);
        Host.Run(.3f);
        Assert.Equal("Loading", Level);

        Home();
        var button = GameObject.Find("Buttons").GetComponent<LevelManger>();
        button.Click();
        Assert.True(Play.Playing("Click"));
        // A 3 s delay set before the target keeps Home at 2.9 s and reaches Gameplay by 3.1 s.
        button.AfterTime(3);
        button.GoToAfter("Gameplay");
        Host.Run(2.9f);
        Assert.Equal("Home", Level);
        Host.Run(.2f);
        Assert.Equal("Gameplay", Level);
    }

    [Fact]
    public void TapSkipsTheStory()
    {
        Play.Load("Story");
        Host.Frame();
        // A single tap in Story goes straight to Loading without waiting for its timer.
        Play.Tap();
        Assert.Equal("Loading", Level);
    }

    [Fact]
    public void StoryTextFollowsTheDeviceLanguage()
    {
        foreach (var language in new[] { SystemLanguage.English, SystemLanguage.Arabic })
        {
            Play.Load("Splash");
            Host.Language = language;
            Host.Load("Story");
            Host.Frame();
            // Only the story object for the device language exists after the first frame.
            Assert.Equal(language == SystemLanguage.Arabic, GameObject.Find("StoryArabic") != null);
            Assert.Equal(language != SystemLanguage.Arabic, GameObject.Find("StoryEnglish") != null);
        }
    }

    [Fact]
    public void LoadingSignsInThenGoesHome()
    {
        // Answer 0 signs in at once, 7 goes home without signing in, and null waits until the
        // timeout.
        foreach (var (answer, signedIn) in new (int?, bool)[] { (0, true), (7, false), (null, false) })
        {
            Play.Load("Loading");
            GooglePlayConnection.Answer = answer;
            Host.Frame();
            if (answer == null)
            {
                // With no answer, Loading is still shown at 14.9 s and Home by 15.1 s.
                Host.Run(14.9f);
                Assert.Equal("Loading", Level);
                Host.Run(.2f);
            }
            Assert.Equal("Home", Level);
            Assert.Equal(signedIn, Play.Find<GooglePlayServece>().Logedin);
        }
    }

    [Fact]
    public void SoundPreferenceIsRememberedAndToggled()
    {
        Play.Load("Splash");
        Host.Frame();
        // The first Splash frame stores Audio and firstStart as 1 and leaves the volume at 1.
        Assert.Equal((1, 1, 1f), (PlayerPrefs.GetInt("Audio"), PlayerPrefs.GetInt("firstStart"), AudioListener.volume));
        Play.Load("Splash");
        PlayerPrefs.SetInt("firstStart", 1);
        Host.Frame();
        // When firstStart is already 1, the volume is 0 after Splash's first frame.
        Assert.Equal(0, AudioListener.volume);

        var home = Home();
        Assert.Same(home.SoundOff, home.SoundPtn.overrideSprite);
        // Mute toggles the volume, the Audio preference and the button sprite together: from muted
        // to 1 / 1 / SoundOn, then back to 0 / 0 / SoundOff.
        home.Mute();
        Assert.Equal((1f, 1), (AudioListener.volume, PlayerPrefs.GetInt("Audio")));
        Assert.Same(home.SoundOn, home.SoundPtn.overrideSprite);
        home.Mute();
        Assert.Equal((0f, 0), (AudioListener.volume, PlayerPrefs.GetInt("Audio")));
        Assert.Same(home.SoundOff, home.SoundPtn.overrideSprite);
    }

    [Fact]
    public void HomeSchedulesRemindersPostsTheBestAndPlaysTheMenuMusic()
    {
        foreach (var language in new[] { SystemLanguage.English, SystemLanguage.Arabic })
        {
            bool english = language == SystemLanguage.English;
            // English signs in with answer 0 and Arabic fails with answer 3, so only the English
            // pass posts the best score of 12.
            Play.After("Home", english ? 0 : 3);
            Host.Language = language;
            PlayerPrefs.SetInt("BestScore", 12);
            AndroidNotificationManager.instance.ScheduleLocalNotification("old", "old", 1);
            Fabric.EventManager.Instance.PostEvent("GameMusic");
            Host.Frame();
            var reminders = AndroidNotificationManager.instance.Scheduled;
            int[] hours = english ? new[] { 24, 5, 48, 96 } : new[] { 5, 24, 48, 96 };
            // The reminder list must hold exactly the four new ones, so the earlier "old" reminder
            // has been cleared; English orders them 24, 5, 48 and 96 hours (86400, 18000, 172800
            // and 345600 s), and Arabic puts 5 hours first.
            Assert.Equal(hours.Select(h => h * 3600), reminders.Select(r => r.seconds));
            Assert.Equal(english, reminders[0].message == "Come and Jump Around with Me");
            Assert.Equal(english, GooglePlayManager.Instance.Scores.GetValueOrDefault("LEADERBOARD_ID") == 12);
            // Home switches the music from GameMusic to Main.
            Assert.True(Play.Playing("Main") && !Play.Playing("GameMusic"));
        }
    }

    [Fact]
    public void BackClosesTheInfoPanelElseTogglesQuit()
    {
        var home = Home();
        home.InfoBack.SetActive(true);
        // With the info panel open, Escape closes it and clicks without opening the quit panel;
        // after that, each Escape toggles the quit panel.
        Play.Tap(KeyCode.Escape);
        Assert.False(home.InfoBack.activeSelf || home.QuitPanel.activeSelf);
        Assert.True(Play.Playing("Click"));
        Play.Tap(KeyCode.Escape);
        Assert.True(home.QuitPanel.activeSelf);
        Play.Tap(KeyCode.Escape);
        Assert.False(home.QuitPanel.activeSelf);
        home.Quit();
        Assert.True(Host.Quitted);
    }

    [Fact]
    public void PlayOpensTheTutorialUntilItHasRun()
    {
        Home().Play();
        Host.Frame();
        // The first Play goes to the tutorial, whose first frame stores Traning as 1, so a later
        // Play from Home goes straight to Gameplay.
        Assert.Equal("Tranning", Level);
        Host.Frame();
        Host.Load("Home");
        Host.Frame();
        Play.Find<HomeManger>().Play();
        Host.Frame();
        Assert.Equal("Gameplay", Level);
    }

    [Fact]
    public void AchievementsAndLeaderboardSignInFirst()
    {
        var home = Home(5);
        // Home starts without a sign-in (answer 5), so the first leaderboard request only
        // connects; after the answer is 0, both the achievements and the leaderboard show, with a
        // best of 0.
        GooglePlayConnection.Answer = 0;
        string output = Play.Output(home.Leaderbord);
        Assert.Contains("GooglePlay: connecting", output);
        Assert.DoesNotContain("LEADERBOARD_ID: best", output);
        output = Play.Output(() => { home.Achivment(); home.Leaderbord(); });
        Assert.Contains("GooglePlay achievements:", output);
        Assert.Contains("GooglePlay LEADERBOARD_ID: best 0", output);
    }

    [Fact]
    public void CharacterCardShowsAndCyclesTheCharacters()
    {
        // Sets the character and unlock state before Home loads; a total of 7384 gives 7384 /
        // 15000 = 0.4923, shown as "49.2 %".
        chracterSwiper Card(int player, int unlocked)
        {
            Play.After("Loading");
            PlayerPrefs.SetInt("Player", player);
            PlayerPrefs.SetInt("BlackUnlock", unlocked);
            PlayerPrefs.SetInt("TotalScore", 7384);
            Host.Load("Home");
            Host.Frame();
            return Play.Find<chracterSwiper>();
        }
        void Shows(chracterSwiper card, int player, string sprite, string text)
        {
            Assert.Equal(player, PlayerPrefs.GetInt("Player"));
            Assert.Equal(sprite, card.GetComponent<Image>().sprite.name);
            Assert.Equal(text, card.PrgrsTxt.text);
        }
        Shows(Card(1, 1), 1, "BlackLock", "");
        var card = Card(3, 0);
        // When Black is locked, cycling goes 3 to 0 and back to 3, and the progress text shows
        // only on the locked card.
        Shows(card, 3, "Locked", "49.2 %");
        card.Charcter();
        Shows(card, 0, "RedLock", "");
        card.Charcter();
        Shows(card, 3, "Locked", "49.2 %");
        card = Card(0, 1);
        Shows(card, 0, "RedLock", "");
        // When Black is unlocked, cycling goes 0 to 1 and back to 0, with no progress text.
        card.Charcter();
        Shows(card, 1, "BlackLock", "");
        card.Charcter();
        Shows(card, 0, "RedLock", "");
    }

    [Fact]
    public void TutorialPlaysItsDemoAndStartsAgain()
    {
        Play.Load("Tranning");
        Host.Frame();
        var tutor = Play.Find<Tutor>();
        // The tutorial marks itself as run and slows time to 0.9 on its first frame, showing the
        // first hand.
        Assert.Equal(1, PlayerPrefs.GetInt("Traning"));
        Assert.Equal(.9f, Time.timeScale);
        Assert.True(tutor.Hand1.activeSelf && !tutor.Hand2.activeSelf);
        // By 2.5 s the second hand and "touch and hold" are shown; one second later the demo has
        // scored 1 and drawn a web 0.1 wide.
        Host.Run(2.5f);
        Assert.True(tutor.Hand2.activeSelf && !tutor.Hand1.activeSelf);
        Assert.Equal("touch and hold", tutor.How.text);
        Host.Run(1);
        Assert.Equal("1", tutor.Score.text);
        Assert.Equal(.1f, tutor.TutorWebLine.startWidth);
        Host.Run(3);
        Assert.Equal("release", tutor.How.text);
        // By 17.5 s the demo has scored 2 and the same tutorial is still running; half a second
        // later the scene has restarted with a new Tutor.
        Host.Run(11);
        Assert.Equal(("2", "release"), (tutor.Score.text, tutor.How.text));
        Assert.Same(tutor, Play.Find<Tutor>());
        Host.Run(.5f);
        Assert.NotSame(tutor, Play.Find<Tutor>());
    }

    [Fact]
    public void KeptObjectsSurviveLoadsAndOthersGoAfterTheirTime()
    {
        Host.Reset();
        // Scene A builds one object marked to be kept and one set to be removed after 1 s; scene B
        // is empty.
        Host.Register("A", () =>
        {
            new GameObject("Kept").AddComponent<DontDestroy>();
            new GameObject("Gone").AddComponent<destroyAfter>().After = 1;
        });
        Host.Register("B", () => { });
        Host.Load("A");
        Host.Run(.9f);
        // The timed object still exists at 0.9 s and is gone by 1.1 s.
        Assert.True(GameObject.Find("Gone"));
        Host.Run(.2f);
        Assert.False(GameObject.Find("Gone"));
        // LoadLevel only takes effect at the end of the next frame, after which the kept object is
        // still found.
        Application.LoadLevel("B");
        Host.Frame();
        Assert.True(GameObject.Find("Kept"));
    }
}
