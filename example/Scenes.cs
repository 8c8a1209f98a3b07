/*
 * Builds every scene in code. Register maps each scene name to a builder, and Host.Load runs that
 * builder when the scene loads. Each builder creates the scene's objects and fills the fields of
 * the game's components. Shared helpers make labels, hidden panels, blank sprites, towers and
 * players. The players, the hit object and the six towers are marked as prefabs, so they are
 * neither found nor woken until something instantiates them. Register must run before the first
 * Load, since Load throws for a name it has no builder for.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code, with the values the Inspector would set, in place of the
/// scene files. Sprites are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each name is the key that Host.Load and the game's scene changes look up. Registering the
    /// same name again replaces its builder.
    /// </summary>
    public static void Register()
    {
        Host.Register("Splash", Splash);
        Host.Register("Story", Story);
        Host.Register("Loading", Loading);
        Host.Register("Home", Home);
        Host.Register("Tranning", Tranning);
        Host.Register("Gameplay", Gameplay);
    }

    public static void Splash()
    {
        new GameObject("LevelManger").AddComponent<LevelManger>();
        new GameObject("MusicSave").AddComponent<MusicSave>();
    }

    public static void Story()
    {
        new GameObject("LevelManger").AddComponent<LevelManger>();
        new GameObject("StoryStarter").AddComponent<StoryStarter>();
        var english = new GameObject("StoryEnglish");
        // StoryEnglish carries no component; it exists only to be handed to the changer's
        // EnglishShange field.
        new GameObject("StoryArabic").AddComponent<EnglishArabicChanger>().EnglishShange = english;
    }

    public static void Loading()
    {
        new GameObject("Play&Ads").AddComponent<GooglePlayServece>();
        new GameObject("Loading").AddComponent<Loading>();
    }

    public static void Home()
    {
        // Builders run while Host.building is set, so no Awake is sent until the builder returns
        // and Load wakes the root objects. Every field assigned here is therefore already set when
        // the components wake.
        var home = new GameObject("HomeManger").AddComponent<HomeManger>();
        home.SoundPtn = new GameObject("SoundPtn").AddComponent<Image>();
        home.SoundOn = Blank("SoundOn");
        home.SoundOff = Blank("SoundOff");
        home.QuitPanel = Panel("QuitPanel");
        home.InfoBack = Panel("InfoBack");
        var card = new GameObject("Character");
        card.AddComponent<Image>();
        var swiper = card.AddComponent<chracterSwiper>();
        swiper.RedLock = Blank("RedLock");
        swiper.BlackLock = Blank("BlackLock");
        swiper.Locked = Blank("Locked");
        swiper.PrgrsTxt = Label("PrgrsTxt");
        // Named Buttons because the example driver finds this LevelManger with
        // GameObject.Find("Buttons").
        new GameObject("Buttons").AddComponent<LevelManger>();
    }

    public static void Tranning()
    {
        BuildManger();
        Sticks();
        var tutor = new GameObject("Tutor").AddComponent<Tutor>();
        tutor.Score = Label("Score");
        tutor.Hand1 = new GameObject("Hand1");
        tutor.Hand2 = new GameObject("Hand2");
        tutor.WebTutor = new GameObject("WebTutor");
        // The tutor's line renderer sits on the WebTutor object itself, not on the tutor's own
        // object.
        tutor.TutorWebLine = tutor.WebTutor.AddComponent<LineRenderer>();
        tutor.How = Label("How");
        new GameObject("Buttons").AddComponent<LevelManger>();
    }

    public static void Gameplay()
    {
        BuildManger();
        Sticks();
        // A live tower already in the scene, not a prefab. Number 0 gives it the tall collider, 3
        // by 50, with Small left false.
        Tower(0, new Vector3(18, -6, 0));
        // The MainCamera tag is what Camera.main looks for, and Host's tap picking needs
        // Camera.main to turn the mouse position into world space.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(6, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<flowPlayer>();
        for (int i = 1; i <= 4; i++)
        {
            var tile = new GameObject("BG_" + i);
            // Tiles 1 to 3 sit side by side at x 0, 34 and 68, move at .2 and have G1 set. Tile 4
            // sits at x 0, moves at .1 and has G4 set. All four share z 5.
            tile.transform.position = new Vector3(i < 4 ? (i - 1) * 34 : 0, 0, 5);
            tile.AddComponent<SpriteRenderer>();
            tile.AddComponent<Rigidbody2D>();
            var move = tile.AddComponent<BackgroundMove>();
            move.MoveSpeed = i < 4 ? .2f : .1f;
            move.G1 = i < 4;
            move.G4 = i == 4;
            var look = tile.AddComponent<ChangeSprite>();
            look.City2 = Blank("City2");
            look.City3 = Blank("City3");
        }
    }

    /// <summary>A tower of the given number; 4 and 5 are the small ones.</summary>
    public static GameObject Tower(int num, Vector3 position)
    {
        var tower = new GameObject("Tower" + num) { tag = "Tower" };
        tower.transform.position = position;
        tower.AddComponent<SpriteRenderer>();
        // Towers 0 to 3 get a collider 3 wide and 50 tall; towers 4 and 5 get one only 6 tall and
        // have Small set.
        tower.AddComponent<BoxCollider2D>().size = new Vector2(3, num < 4 ? 50 : 6);
        var script = tower.AddComponent<TowerScript>();
        script.Num = num;
        script.Small = num >= 4;
        return tower;
    }

    static Manger BuildManger()
    {
        var manger = new GameObject("Manger").AddComponent<Manger>();
        manger.BestScoreText = Label("BestScoreText");
        manger.ScoreText = Label("ScoreText");
        manger.BounsesTxt = Label("BounsesTxt");
        manger.BounsesTxt.gameObject.AddComponent<Animator>();
        manger.PausePanel = Panel("PausePanel");
        // Panels start hidden; the example driver plays until EndPanel becomes active.
        manger.EndPanel = Panel("EndPanel");
        manger.EndScore = Label("EndScore");
        manger.EndBest = Label("EndBest");
        manger.HighScore = Panel("HighScore");
        manger.CharacterProgPanel = new GameObject("CharacterProgPanel");
        manger.Progrs = new GameObject("Progrs");
        manger.PrgrsTxt = Label("PrgrsTxt");
        manger.NewChrImg = new GameObject("NewChrImg").AddComponent<Image>();
        manger.BlackLock = Blank("BlackLock");
        var hit = new GameObject("Hit");
        hit.AddComponent<destroyAfter>().After = 1;
        // Hit is marked as a prefab on its own because Prefab follows only the children of the
        // object it is given. Both players then take it as their HitPrefab.
        Host.Prefab(hit);
        manger.Red = Player("Red", hit);
        manger.Black = Player("Black", hit);
        manger.Tower = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // The array index equals the tower number, so Tower[4] and Tower[5] are the small
            // ones. Each is built at the origin and marked as a prefab at once.
            manger.Tower[i] = Tower(i, Vector3.zero);
            Host.Prefab(manger.Tower[i]);
        }
        return manger;
    }

    static GameObject Player(string name, GameObject hit)
    {
        var player = new GameObject(name) { tag = "Player" };
        var script = player.AddComponent<ThePlayer>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody2D>().gravityScale = 0;
        player.AddComponent<BoxCollider2D>().size = new Vector2(.5f, .5f);
        script.WebLine = player.AddComponent<LineRenderer>();
        script.Maxlong = 30;
        script.MaxSpeed = .5f;
        script.MinSpeed = .2f;
        script.Accelration = .01f;
        script.HitPrefab = hit;
        Host.Prefab(player);
        return player;
    }

    static void Sticks()
    {
        new GameObject("Stick1").AddComponent<Animator>();
        new GameObject("Stick2").AddComponent<Animator>();
    }

    static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    static GameObject Panel(string name)
    {
        var panel = new GameObject(name);
        // Made inactive, so Load's wake pass skips it; its components wake only when something
        // later calls SetActive(true).
        panel.SetActive(false);
        return panel;
    }

    /// <summary>
    /// A sprite with nothing but a name; no texture is behind it.
    /// </summary>
    static Sprite Blank(string name) => new Sprite { name = name };
}
