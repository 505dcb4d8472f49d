// The host's part: a builder for each scene the scripts load, as the game's scenes would hold them,
// with blank art and buttons that don't overlap. GUITextures stand in viewport units (0 to 1).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the game's scenes from code: each builder makes one scene's objects and fills its
/// scripts' fields, and RegisterAll pairs each builder with the scene name a script loads.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Player.Start calls this right after Engine.Reset and before the first load, so every name
    /// below is registered again on each fresh run.
    /// </summary>
    public static void RegisterAll()
    {
        Engine.Register("MainMenu", MainMenuScene);
        Engine.Register("GunSelection", GunSelectionScene);
        Engine.Register("ThemeSelection", ThemeSelectionScene);
        Engine.Register("LevelSelection1", LevelSelection1Scene);
        // LevelSelection2 holds SelectLevel1 and LevelSelection3 holds SelectLevel2; both go
        // through ThemeLevels, which reaches their fields by name rather than by type.
        Engine.Register("LevelSelection2", () => ThemeLevels(Make<SelectLevel1>("SelectLevel1")));
        Engine.Register("LevelSelection3", () => ThemeLevels(Make<SelectLevel2>("SelectLevel2")));
        Engine.Register("LoadingScene", () => Fill(Make<Loading>("Loading")));
        for (int n = 1; n <= 45; n++)
        {
            // The copy gives each builder its own level; capturing the loop variable n itself
            // would hand every builder the value n has after the loop, 46.
            int level = n;
            Engine.Register("Level" + n, () => LevelScene(level));
        }
        Engine.Register("LevelComplete", LevelCompleteScene);
        Engine.Register("LevelFailedd", LevelFailedScene);
        Engine.Register("Store", StoreScene);
        // This name builds the TextMesh menu with its gun and level panels, not the GUITexture
        // level screen of LevelSelection1.
        Engine.Register("LevelSelection", TextMeshMenuScene);
    }

    // ---- helpers ----
    static int slot;

    /// <summary>
    /// Makes a named object, parents it when a parent is given and sets its local position, which
    /// is its world position when it has no parent.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        // Unity's bool test treats a null parent and a destroyed one alike, leaving the new object
        // at the root.
        if (parent) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    public static T Make<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new() =>
        Obj(name, parent, x, y, z).AddComponent<T>();

    /// <summary>
    /// Scale zero makes the screen rect just the pixelInset placed at the viewport point: at (0.45,
    /// 0.25) on the 1280 x 800 screen that is 100 x 60 pixels from (576, 200), centre (626, 230),
    /// which is where Player taps.
    /// </summary>
    static GUITexture Tex(string name, GameObject parent, float x, float y)
    {
        var t = Make<GUITexture>(name, parent, x, y);
        t.transform.localScale = Vector3.zero;
        t.texture = new Texture { name = name };
        t.pixelInset = new Rect(0, 0, 100, 60);
        return t;
    }

    /// <summary>
    /// Calls make with 0 to count - 1 in order and gathers the results; a count of 0 gives an empty
    /// array.
    /// </summary>
    static T[] Many<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToArray();

    /// <summary>
    /// Returns the object so a deactivation can sit inside an assignment or a call.
    /// </summary>
    static GameObject Inactive(GameObject g) { g.SetActive(false); return g; }

    /// <summary>
    /// The Collider is what lets Player tap this object and list it under buttons, as these objects
    /// have no GUITexture.
    /// </summary>
    static GameObject Button(string name, GameObject parent, float x, float y)
    {
        var g = Obj(name, parent, x, y);
        g.AddComponent<Collider>();
        return g;
    }

    /// <summary>Fills every unset public field of a script with a new child object named after the field.</summary>
    public static T Fill<T>(T script) where T : MonoBehaviour
    {
        // Only public instance fields are seen; private and static fields stay as they are.
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var old = f.GetValue(script);
            // A field already set is kept, but a destroyed Unity object tests false and is
            // replaced; value-type fields are never null, so ints, floats and bools are always
            // kept.
            if (old != null && !(old is Object o && !o)) continue;
            var type = f.FieldType;
            // A null string or array stays null, as no branch below matches its type.
            object value = null;
            if (type == typeof(GameObject)) value = Obj(f.Name, script.gameObject);
            else if (type == typeof(Transform)) value = Obj(f.Name, script.gameObject).transform;
            else if (type == typeof(GUITexture)) value = Tex(f.Name, script.gameObject, 0.02f + 0.25f * (slot % 4), 0.02f + slot++ / 4 % 6 / 6f);
            else if (typeof(Component).IsAssignableFrom(type))
                value = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(Obj(f.Name, script.gameObject), null);
            else if (typeof(Object).IsAssignableFrom(type))
            {
                // Other Unity objects, such as textures, need a public parameterless constructor;
                // without one Activator throws and the whole Fill fails.
                var art = (Object)Activator.CreateInstance(type);
                art.name = f.Name;
                value = art;
            }
            if (value != null) f.SetValue(script, value);
        }
        return script;
    }

    /// <summary>
    /// The SoundController gets two AudioSources, one on its own object and one on a child, before
    /// Fill adds the rest.
    /// </summary>
    static SoundController Sounds()
    {
        var sc = Make<SoundController>("SoundController");
        sc.audioSources = new[] { sc.gameObject.AddComponent<AudioSource>(), Make<AudioSource>("SecondSource", sc.gameObject) };
        return Fill(sc);
    }

    /// <summary>
    /// Hands back the offer's parts through out parameters so callers can write them straight into
    /// script fields: an inactive OfferImage with a disabled Animator, and five Texts named Price2
    /// to Price6.
    /// </summary>
    static GameObject Offer(GameObject parent, out GameObject offerImage, out Text[] prices)
    {
        var offer = Obj("StoreOffer", parent);
        offerImage = Inactive(Obj("OfferImage", offer));
        offerImage.AddComponent<Animator>().enabled = false;
        prices = Many(5, i => Make<Text>("Price" + (i + 2), offer));
        return offer;
    }

    /// <summary>
    /// The MainCamera tag is what Camera.main finds, and Player projects Collider and TextMesh
    /// objects to the screen through Camera.main.
    /// </summary>
    static GameObject MainCamera()
    {
        var cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    // ---- the GUITexture screens ----
    static void MainMenuScene()
    {
        var root = Obj("MainMenu");
        var mm = root.AddComponent<MainMenu>();
        var hud = mm.hud = Obj("hud", root);
        mm.BG = Tex("BG", hud, 0, 0);
        mm.tittle = Tex("tittle", hud, 0.2f, 0.45f);
        mm.play = Tex("play", hud, 0.45f, 0.25f);
        mm.store = Tex("store", hud, 0.05f, 0.05f);
        mm.achievements = Tex("achievements", hud, 0.2f, 0.05f);
        mm.leaderboard = Tex("leaderboard", hud, 0.35f, 0.05f);
        mm.MoreGames = Tex("MoreGames", hud, 0.55f, 0.05f);
        mm.Settingsbtn = Tex("Settingsbtn", hud, 0.78f, 0.05f);
        mm.removeads = Tex("removeads", hud, 0.85f, 0.75f);
        // The loading texture starts disabled, so it is neither drawn nor offered as a button
        // until a script enables it.
        mm.Loading = Tex("Loading", root, 0, 0);
        mm.Loading.enabled = false;

        // OPtions sits one unit up, so its GUITextures start past the top of the screen:
        // Settingsbg at local y 0.1 stands at viewport y 1.1, which Player counts as off the
        // screen.
        var options = mm.OPtions = Obj("OPtions", root, 0, 1);
        mm.Settingsbg = Tex("Settingsbg", options, 0.1f, 0.1f);
        mm.Back = Tex("Back", options, 0.02f, 0.85f);
        mm.helpbtn = Tex("helpbtn", options, 0.05f, 0.05f);
        mm.MoreGames1 = Tex("MoreGames1", options, 0.7f, 0.05f);
        var popup = Obj("settings", options);
        var settings = popup.AddComponent<SettingsNew>();
        settings.ScreenWidth = 1280;
        settings.ScreenHeight = 800;
        settings.bg = Tex("settingsBg", popup, 0, 0);
        settings.close = Tex("close", popup, 0.85f, 0.85f);
        settings.popbg = Obj("popbg", popup);
        var sounds = popup.AddComponent<Sounds>();
        sounds.Soundbg = Tex("Soundbg", popup, 0.4f, 0.5f);
        sounds.SoundONdummy = Tex("SoundON", popup, 0.4f, 0.3f);
        sounds.SoundOFFdummy = Tex("SoundOFF", popup, 0.55f, 0.3f);
        // SoundOFF starts inactive, leaving SoundON as the only sound state showing.
        Inactive(sounds.SoundOFFdummy.gameObject);

        // HELP is raised off the screen in the same way as OPtions.
        var help = mm.HELP = Obj("HELP", root, 0, 1);
        mm.helpbg = Tex("helpbg", help, 0.2f, 0.1f);
        mm.helpcloseback = Tex("helpcloseback", help, 0.85f, 0.6f);
        mm.quitpage = Obj("quitpage", root);
        Make<Text>("QuitTitle", mm.quitpage).text = "Quit the game?";

        Make<AudioSource>("Music").gameObject.AddComponent<CheckBgSound>();
        Sounds();
        // gameConfigs sets mee in its Awake and keeps its object across loads, so it and the gift
        // timer are made only while no gameConfigs has set mee.
        if (!gameConfigs.mee)
        {
            Make<gameConfigs>("gameConfigs");
            var timer = Fill(Make<FreeGiftTimer>("FreeGiftTimer"));
            // Minutes is set after Fill, which leaves value fields alone either way.
            timer.Minutes = 10;
        }
        Make<InAppPurchaseManager>("InAppPurchaseManager");
        Make<PushNotificator>("PushNotificator");
    }

    static void GunSelectionScene()
    {
        var gs = Make<GunSelection>("GunSelection");
        // The prices and availability markers are made before Fill so it keeps them; every
        // Available starts inactive.
        gs.Gunprices = Many(10, i => Obj("Gunprice" + (i + 1), gs.gameObject));
        gs.Availables = Many(10, i => Inactive(Obj("Available" + (i + 1), gs.gameObject)));
        Fill(gs);
        // Fill made Gun1 to Gun10 as child objects; they are read back by field name, and only
        // Gun1 spins at first.
        for (int i = 1; i <= 10; i++)
            ((GameObject)typeof(GunSelection).GetField("Gun" + i).GetValue(gs)).AddComponent<RotateY>().enabled = i == 1;
    }

    static void ThemeSelectionScene()
    {
        var ts = Make<ThemeSelection>("ThemeSelection");
        ts.BG = Tex("BG", ts.gameObject, 0, 0);
        ts.Theme1 = Tex("Theme1", ts.gameObject, 0.02f, 0.1f);
        ts.Theme2 = Tex("Theme2", ts.gameObject, 0.02f, 0.35f);
        ts.Theme3 = Tex("Theme3", ts.gameObject, 0.02f, 0.6f);
        ts.Back = Tex("Back", ts.gameObject, 0.3f, 0.85f);
    }

    static void LevelSelection1Scene()
    {
        var root = Obj("SelectLevel");
        var sl = root.AddComponent<SelectLevel>();
        // Every set stands at x 10, so the level buttons under it sit far past the right edge of
        // the screen until moved.
        var sets = Many(5, k => Obj("set" + (k + 1), root, 10, -0.03f));
        (sl.set1, sl.set2, sl.set3, sl.set4, sl.set5) = (sets[0], sets[1], sets[2], sets[3], sets[4]);
        // Ten levels go to each set, five to a row: i / 10 picks the set, i % 5 the column and i %
        // 10 / 5 the row. Level 28 (i 27) goes in set3 at (0.42, 0.65); set5 holds only levels 41
        // to 45.
        sl.T1Levels = Many(45, i => Tex("Level" + (i + 1), sets[i / 10], 0.1f + 0.16f * (i % 5), 0.45f + 0.2f * (i % 10 / 5)));
        sl.AllLevelNumbers = Many(45, i => Make<GUIText>("LevelNumber" + (i + 1), sl.T1Levels[i].gameObject));
        for (int i = 0; i < 45; i++) sl.AllLevelNumbers[i].text = (i + 1).ToString();
        // The 45 level images share one place and all start disabled.
        sl.LevelsImages = Many(45, i => Tex("LevelImage" + (i + 1), root, 0.3f, 0.15f));
        foreach (var image in sl.LevelsImages) image.enabled = false;
        sl.Back = Tex("Back", root, 0.02f, 0.88f);
        sl.leftarrow = Tex("leftarrow", root, 0.02f, 0.5f);
        sl.rightarrow = Tex("rightarrow", root, 0.93f, 0.5f);
        sl.unlockall = Tex("unlockall", root, 0.8f, 0.03f);
        sl.loading = Tex("loading", root, 0, 0);
        sl.loading.enabled = false;
        sl.StoreOffer = Offer(root, out sl.OfferImage, out sl.BuyPrices);
        sl.RateItObj = Obj("RateItObj", root);
        sl.RateBtn = Inactive(Obj("RateBtn", sl.RateItObj));
        sl.RateBtn.AddComponent<Animator>().enabled = false;
        Fill(sl);
        Sounds();
    }

    /// <summary>
    /// Serves both SelectLevel1 and SelectLevel2 by writing the fields named T1Levels, Back and
    /// loading; a type lacking one makes GetField return null and the SetValue call throw.
    /// </summary>
    static void ThemeLevels(MonoBehaviour select)
    {
        var root = select.gameObject;
        var type = select.GetType();
        // Eight levels in two rows of four: column i % 4 gives x 0.02 to 0.77 and row i / 4 gives
        // y 0.3 or 0.5.
        type.GetField("T1Levels").SetValue(select, Many(8, i => Tex("Level" + (i + 1), root, 0.02f + 0.25f * (i % 4), 0.3f + 0.2f * (i / 4))));
        type.GetField("Back").SetValue(select, Tex("Back", root, 0.3f, 0.85f));
        var loading = Tex("loading", root, 0, 0);
        loading.enabled = false;
        type.GetField("loading").SetValue(select, loading);
        Fill(select);
    }

    static void LevelScene(int n)
    {
        var gm = Make<GameManager>("GameManager");
        gm.levelno = n;
        // Every level gets 10 bullets and 6 targets; n indexes these 45-entry arrays from 1, so
        // only levels 1 to 45 fit.
        gm.bullets = Many(45, i => 10);
        gm.targets = Many(45, i => 6);
        gm.btscount = gm.bullets[n - 1];
        gm.Tgcount = gm.targets[n - 1];
        gm.time = 60 * 60;
        gm.pausePageCanvas = Obj("PausePage");

        // No field here holds these HUD pieces; Player reaches them by name.
        var hud = Obj("HUD");
        Tex("transp", hud, 0, 0);
        Tex("touchpad", hud, 0, 0);
        Tex("TopImage", hud, 0, 0.8f);
        Tex("score-board", hud, 0.02f, 0.88f);
        Tex("bullet-board", hud, 0.2f, 0.88f);
        Tex("bottle-board", hud, 0.4f, 0.88f);
        Tex("time-board", hud, 0.6f, 0.88f);
        Tex("Pausebutton", hud, 0.93f, 0.88f);
        Tex("shoot-button", hud, 0.85f, 0.1f);
        foreach (var text in new[] { "ScoreText", "TotalScoreText", "TargetText", "TimeText", "BulletText" })
            Make<GUIText>(text, hud);

        var cam = MainCamera();
        // Ten guns hang half a unit before the camera, each with an Animation.
        for (int i = 1; i <= 10; i++) Obj("Gun" + i, cam, 0.3f, -0.3f, 0.5f).AddComponent<Animation>();
        var look = cam.AddComponent<SmoothMouseLook>();
        // TotalGuns holds ten empty slots; nothing here fills them.
        look.TotalGuns = new GameObject[10];
        // Each particals field and rocketPrefab gets a prefab made from a new object named after
        // the field.
        foreach (var f in typeof(SmoothMouseLook).GetFields().Where(f => f.Name.StartsWith("particals") || f.Name == "rocketPrefab"))
            f.SetValue(look, Engine.MakePrefab(Obj(f.Name)));
        look.barrelEnd = Obj("barrelEnd", cam, 0, 0, 1).transform;
        cam.AddComponent<CameraFit>();
        Tex("dummy", null, 0.5f, 0.5f);

        var tp = Make<TargetPopUp>("TargetPopUp");
        tp.HUD = hud;
        tp.targetsPop = Obj("targetsPop", tp.gameObject);
        tp.targetTxt = Make<Text>("targetTxt", tp.targetsPop);
        tp.bulletTxt = Make<Text>("bulletTxt", tp.targetsPop);
        tp.timeTxt = Make<Text>("timeTxt", tp.targetsPop);
        tp.VideoPopUp = Obj("VideoPopUp", tp.gameObject);
        tp.VideoPopTitle = Make<Text>("VideoPopTitle", tp.VideoPopUp);
        Sounds();

        // With 6 targets in every level, the mission reads "Shoot 6 bottles".
        var mission = Make<GUIText>("MissionText").gameObject.AddComponent<MissionText>();
        mission.SizeForText = 40;
        mission.TextToDisplay = "Shoot " + gm.Tgcount + " bottles";

        // One bottle of each tag on a ring ten units round the camera, ten degrees apart; the box
        // straight ahead.
        string[] tags = { "bottleblue", "bottlered", "bottleGreen", "bottleYellow", "bottlePink", "Spclbottle" };
        float[] yaws = { 10, -10, 20, -20, 30, -30 };
        for (int i = 0; i < tags.Length; i++)
        {
            // Yaw 30 gives a bottle at x = 10 sin 30° = 5, z = 10 cos 30° ≈ 8.66; yaw -30 mirrors
            // it at x = -5.
            float a = yaws[i] * (float)Math.PI / 180;
            var bottle = Obj(tags[i], null, 10 * (float)Math.Sin(a), 0, 10 * (float)Math.Cos(a));
            bottle.tag = tags[i];
            // Each bottle's Collider is 1 wide, 2 tall and 1 deep.
            bottle.AddComponent<Collider>().size = new Vector3(1, 2, 1);
        }
        var box = Obj("Box", null, 0, 0, 10);
        box.tag = "Box";
        box.AddComponent<Collider>();
    }

    static void LevelCompleteScene()
    {
        var lc = Make<levelComplete>("levelComplete");
        lc.HUD = Obj("HUD", lc.gameObject);
        lc.nextbtn = Tex("nextbtn", lc.HUD, 0.6f, 0.1f);
        lc.MoreGames = Tex("MoreGames", lc.HUD, 0.15f, 0.1f);
        lc.HOMEbtn = Tex("HOMEbtn", lc.HUD, 0.05f, 0.85f);
        lc.Bg = Tex("Bg", lc.HUD, 0.2f, 0.05f);
        lc.StoreOffer = Offer(lc.gameObject, out lc.OfferImage, out lc.BuyPrices);
        Fill(lc);

        // The camera lets the gift page's TextMesh and claim button be projected to the screen.
        MainCamera();
        var cs = Make<LevelCompleteCs>("LevelCompleteCs");
        // One unit before the camera: the claim button is in view at local y 0 and out of view at 1.5.
        var gift = Inactive(Obj("GiftPage", null, 0, 1.5f, 1));
        // The gift text is a TextMesh child of the inactive page.
        gift.AddComponent<GiftPage>().giftText = Make<TextMesh>("giftText", gift);
        Button("claimBtn", gift, 0, -0.2f).GetComponent<Collider>().size = new Vector3(0.6f, 0.3f, 0.1f);
        // Set before Fill so Fill keeps this page.
        cs.freeGiftPopup = gift;
        Fill(cs);
        Sounds();
    }

    static void LevelFailedScene()
    {
        var lf = Make<levelfail>("levelfail");
        lf.Retry = Tex("Retry", lf.gameObject, 0.6f, 0.1f);
        lf.home = Tex("home", lf.gameObject, 0.05f, 0.85f);
        lf.bg = Tex("bg", lf.gameObject, 0.2f, 0.05f);
        lf.StoreOffer = Offer(lf.gameObject, out lf.OfferImage, out lf.BuyPrices);
        Fill(lf);
        // LevelFailedCs gets all its public fields from Fill.
        Fill(Make<LevelFailedCs>("LevelFailedCs"));
        Sounds();
    }

    static void StoreScene()
    {
        var store = Make<StoreScript>("StoreScript");
        store.Part1 = Obj("Part1", store.gameObject);
        store.Part2 = Obj("Part2", store.gameObject);
        // Part1 holds Price1 to Price6 and Part2 Price7 to Price11, so no two prices share a name.
        store.BuyPrices = Many(6, i => Make<Text>("Price" + (i + 1), store.Part1));
        store.BuyPrices1 = Many(5, i => Make<Text>("Price" + (i + 7), store.Part2));
        Fill(store);
    }

    // ---- the TextMesh menu ----
    static void TextMeshMenuScene()
    {
        MainCamera();
        // The same guard as MainMenu: a gameConfigs is made only when none has set mee.
        if (!gameConfigs.mee) Make<gameConfigs>("gameConfigs");
        var menu = Make<Menu>("Menu");
        // The gun panel starts ten units ahead and the level panel thirty units below it;
        // Menu.ShowLevelSelection swaps their positions to bring the level panel into view.
        var gunPanel = menu.gunSelectionPanel = Obj("GunSelectionPanel", null, 0, 0, 10);
        var levelPanel = menu.levelSelectionPanel = Obj("LevelSelectionPanel", null, 0, -30, 10);
        menu.blackBg = Inactive(Obj("blackBg", menu.gameObject));
        menu.buyPopUp = Inactive(Obj("buyPopUp", menu.gameObject));

        var gs = Make<GunSelectionCs>("GunSelectionCs", gunPanel);
        gs.guns = Many(10, i => Obj("gun" + (i + 1), gunPanel, 0, 1));
        // gunsCosts and gunsCostsString run in gun order; the first two cost 0 and read FREE and
        // SHARE, the next three read WATCH.
        gs.gunsCosts = new[] { 0, 0, 1000, 2000, 3000, 5000, 10000, 20000, 40000, 80000 };
        gs.gunsCostsString = new[] { "FREE", "SHARE", "WATCH", "WATCH", "WATCH", "5000", "10000", "20000", "40000", "80000" };
        // The three buttons sit in one row under the guns at x -4, 0 and 4.
        gs.nextBtn = Button("nextBtnGun", gunPanel, 4, -3);
        gs.preBtn = Button("prevBtnGun", gunPanel, -4, -3);
        gs.continueBtn = Button("continueGsBtn", gunPanel, 0, -3);
        gs.nextBtn.AddComponent<TextMesh>();
        gs.preBtn.AddComponent<TextMesh>();
        gs.continueTxt = Make<TextMesh>("continueTxt", gs.continueBtn);
        // The three watch buttons share one place; their GunNum and TotalViews are 2, 3 and 4.
        var watches = Many(3, i =>
        {
            var button = Button("watchBtn" + (i + 1), gunPanel, 0, -1.5f);
            var watch = button.AddComponent<WatchToUnlockWeapon>();
            watch.GunNum = i + 2;
            watch.TotalViews = i + 2;
            watch.WatchText = Make<TextMesh>("WatchText", button);
            return button;
        });
        (gs.watchBtn1, gs.watchBtn2, gs.watchBtn3) = (watches[0], watches[1], watches[2]);
        Fill(gs);

        var levels = Make<LevelSelection>("LevelSelection", levelPanel);
        (levels.ScreenWidth, levels.ScreenHeight) = (1280, 800);
        Fill(levels);
        // LevelSelectionCs's Start reads totalMoneyTxt, which Fill provides here as a child
        // TextMesh.
        Fill(Make<LevelSelectionCs>("LevelSelectionCs", levelPanel));
        // Store's Start also needs totalMoneyTxt, which Fill provides.
        Fill(Make<Store>("Store"));
        Make<InAppPurchaseManager>("InAppPurchaseManager");
        Sounds();
    }
}
