// The engine host's scenes, built in code in place of the engine's scene files: the objects that the
// scripts of src/ use, with their inspector fields filled. 0 is the splash, 1 the menu, 2 the game.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs on a cleared scene, and every GameObject made here joins it at once because
/// the constructor adds it to the engine's object list; its scripts are told Awake and Start only
/// on the next frame.
/// </summary>
public static class Scenes
{
    /// <summary>Survive seconds, destroy missiles, watch videos: the goals of the achievements.</summary>
    static readonly int[] Goals = { 60, 10, 3 };

    public static void Register()
    {
        Engine.Register(0, Splash);
        Engine.Register(1, MainMenu);
        Engine.Register(2, Game);
    }

    /// <summary>
    /// The tag and active flag are set before the parent and the position after it; since setting a
    /// parent keeps the local position, x and y are relative to the parent, so Ready inside Video
    /// at (0, 5) stands at (0, 5) in the world.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, string tag = "Untagged", bool rect = false)
    {
        var obj = new GameObject(name, rect) { tag = tag };
        obj.SetActive(active);
        obj.transform.parent = parent?.transform;
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj;
    }

    static GameObject[] Objs(GameObject parent, bool active, params string[] names) =>
        names.Select(name => Obj(name, parent, active: active)).ToArray();

    /// <summary>
    /// A label is always active and has a RectTransform; its text starts empty unless given.
    /// </summary>
    static Text Txt(string name, GameObject parent, string text = "", float x = 0, float y = 0)
    {
        Text label = Obj(name, parent, x, y, rect: true).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Splash()
    {
        var logo = Obj("Logo").AddComponent<Logo>();
        logo.Background = Obj("Background").AddComponent<SpriteRenderer>();
        logo.Background.color = new Color32(35, 31, 32, 255);
        // CN holds the object and CompanyName the Text on it, so the same object fills two fields
        // of Logo.
        logo.CN = Obj("CN", rect: true);
        logo.CompanyName = logo.CN.AddComponent<Text>();
        logo.CompanyName.text = "Blue Sky Studio";
        logo.Create = Txt("Create", null, "presents", 0, -2);
    }

    static void MainMenu()
    {
        // The engine object sits at (0, -2) with its two variants as children; only Motor starts
        // active.
        var engine = Obj("Engine", null, 0, -2).AddComponent<MotorOrReactive>();
        engine.MotorGO = Obj("Motor", engine.gameObject);
        engine.ReactiveGO = Obj("Jet", engine.gameObject, active: false);

        GameObject plane = Obj("Plane", tag: "Player");
        Obj("Camera").AddComponent<CameraController>().Plane = plane;
        plane.AddComponent<PlaneMenu>().speed = 0.02f;
        var skin = plane.AddComponent<Skin>();
        // All eight skins start inactive and only the first is then switched on, so Plane1 is the
        // one active at the start of the menu.
        GameObject[] planes = Objs(plane, false, "Plane1", "Plane2", "Plane3", "Plane4", "Plane5", "Plane6", "Plane7", "Plane8");
        planes[0].SetActive(true);
        (skin.plane_1, skin.plane_2, skin.plane_3, skin.plane_4) = (planes[0], planes[1], planes[2], planes[3]);
        (skin.plane_5, skin.plane_6, skin.plane_7, skin.plane_8) = (planes[4], planes[5], planes[6], planes[7]);
        skin.animat = Obj("Propeller", plane);
        skin.animat.AddComponent<Animation>();
        plane.AddComponent<Paralaps_clouds>().clouds_GO = Objs(null, true, "Cloud1", "Cloud2", "Cloud3");

        GameObject menu = Obj("Menu");
        menu.AddComponent<Menu>();
        var menuScript = menu.AddComponent<MenuScript>();
        menuScript.MonTEXT = Txt("Coins", menu, "", -3, 8);
        var best = menu.AddComponent<BestController>();
        best.score_text = Txt("BestScore", menu, "", 3, 8);
        best.coins_text = Txt("BestCoins", menu, "", 3, 7);
        best.time_text = Txt("BestTime", menu, "", 3, 6);
        var ads = menu.AddComponent<InitializationMoney>();
        ads.testMode = true;
        // On the menu itself, not in its closed panel, so that the achievement strings exist before
        // a video counts for one.
        var tasks = menu.AddComponent<Achivement>();

        // The coin shop starts inactive, so its children, though active themselves, are inactive
        // in the hierarchy: they get no frame messages and the show command leaves them out until
        // the panel is switched on.
        GameObject coinShop = Obj("CoinShop", active: false);
        var moneyMenu = coinShop.AddComponent<MoneyMenu>();
        moneyMenu.DE = coinShop.AddComponent<DayEvent>();
        moneyMenu.DE.TimeRepeatAds = 5;
        moneyMenu.TimeRepeatAds = 5;
        moneyMenu.MonTEXT = Txt("Wallet", coinShop, "", 0, 8);
        // The ads component sits on the menu, but its connection text field points at a label
        // inside the coin shop.
        ads.TextInit = Txt("Connection", coinShop, "", 0, 7);
        moneyMenu.ReadyBackground = Obj("Video", coinShop, 0, 5).AddComponent<Image>();
        moneyMenu.ReadyText = Txt("Ready", moneyMenu.ReadyBackground.gameObject);
        moneyMenu._not_connect = new Color32(128, 128, 128, 255);
        moneyMenu._connected = new Color32(60, 200, 80, 255);
        moneyMenu.Congr = Obj("Congr", coinShop, active: false);
        moneyMenu.CongrMoney = Txt("Prize", moneyMenu.Congr);
        moneyMenu.ImageCoinGO = Obj("CoinIcon", moneyMenu.Congr);
        moneyMenu.ImageFlyCoinGO = Obj("FlyCoinIcon", moneyMenu.Congr);
        moneyMenu.ShopItems = Obj("Items", coinShop);
        moneyMenu.AV = tasks;
        var items = coinShop.AddComponent<MoneyShopItems>();
        items.ActiveGO = Txt("DoublerBuy", moneyMenu.ShopItems, "Double pay 1.99$", 0, 2).gameObject;
        items.PassiveGO = Txt("DoublerOwned", moneyMenu.ShopItems, "Double pay owned", 0, 2).gameObject;
        items.PriceBackground = Obj("DoublerPrice", moneyMenu.ShopItems, 0, 2).AddComponent<Image>();
        // The doubler's price background reuses the coin shop's two colours, green for the active
        // state and grey for the passive one.
        items.ActivePriceBackground = moneyMenu._connected;
        items.PassivePriceBackground = moneyMenu._not_connect;
        items.MS = menuScript;
        // The two coin packs are bare labels with no script, so tapping them finds no method.
        Txt("Pack1", moneyMenu.ShopItems, "500 coins 0.99$", 0, 0);
        Txt("Pack2", moneyMenu.ShopItems, "2000 coins 2.99$", 0, -2);

        GameObject achievements = Obj("Achievements", active: false);
        // Row makes three labels named name1 to name3 in one column; i of 1, 2 and 3 gives y of 3,
        // 0 and -3, so each row of the panel belongs to one achievement.
        Text[] Row(string name, float x) => Enumerable.Range(1, 3).Select(i => Txt(name + i, achievements, "", x, 6 - 3 * i)).ToArray();
        tasks.title_text = Row("Title", -4);
        tasks.task_text = Row("Task", -1);
        tasks.money_text = Row("Reward", 2);
        tasks.bestoftask2_text = Row("Progress", 4);
        tasks.title_ = tasks.title_text.Select(t => t.gameObject).ToArray();
        tasks.task = tasks.task_text.Select(t => t.gameObject).ToArray();
        tasks.record = tasks.bestoftask2_text.Select(t => t.gameObject).ToArray();
        // Complete shares the Task column and TapToGet the Progress column, one label per
        // achievement.
        tasks.complete_ = Row("Complete", -1).Select(t => t.gameObject).ToArray();
        tasks.ttg = Row("TapToGet", 4).Select(t => t.gameObject).ToArray();
        // The arrays line up by index: index 0 is Survivor, Survive 60 seconds, reward 100; index
        // 2 is Viewer, Watch 3 videos, reward 1.
        tasks.title = new[] { "Survivor", "Hunter", "Viewer" };
        tasks.task_1 = new[] { "Survive", "Destroy", "Watch" };
        tasks.task_2 = Goals;
        tasks.task_3 = new[] { "seconds", "missiles", "videos" };
        tasks.money_reward = new[] { 100, 150, 1 };
        tasks.compele = new char[3];
        tasks.MM = moneyMenu;

        GameObject shopPanel = Obj("Shop", active: false);
        var shop = shopPanel.AddComponent<Shop>();
        shopPanel.AddComponent<cancelshop>().ShopMM = moneyMenu;
        // The eight shop arrays line up by plane index, index 0 being the Sparrow at price 0.
        shop.plane_name = new[] { "Sparrow", "Swift", "Hawk", "Falcon", "Eagle", "Condor", "Comet", "Phoenix" };
        shop.price_plane = new[] { 0, 300, 600, 1000, 1500, 2000, 3000, 10 };
        shop.speed_level = new[] { 1, 2, 3, 4, 5, 6, 7, 8 };
        shop.turning_level = new[] { 1, 2, 2, 3, 4, 5, 6, 8 };
        shop.about_ = new[] { "A light trainer.", "Quick to turn.", "A sturdy fighter.", "Fast and steady.",
            "The first jet.", "Built for speed.", "Hard to catch.", "The fastest of all." };
        shop.name_text = Txt("PlaneName", shopPanel, "", 0, 6);
        shop.level_plane_text = Txt("Level", shopPanel, "", 0, 5);
        shop.price = Txt("Price", shopPanel, "", 0, -4);
        shop.speed_text = Txt("Speed", shopPanel, "", -3, -5);
        shop.turning_text = Txt("Turning", shopPanel, "", 3, -5);
        shop.AboutText = Txt("About", shopPanel, "", 0, -6);
        // Buy, Purchased and Get share the spot (0, -7) and all start inactive.
        shop.buy = Obj("Buy", shopPanel, 0, -7, false);
        shop.Purch = Obj("Purchased", shopPanel, 0, -7, false);
        shop.getButt = Obj("Get", shopPanel, 0, -7, false);
        shop.getButtonText = Txt("GetCount", shop.getButt);
        shop.getButtonPrice = Txt("GetPrice", shop.getButt, "", 0, -1);
        shop.GetObj = Obj("GetOffer", shopPanel, active: false);
        (shop.ShopPlane, shop.ShopCoins, shop.AchiveGO) = (shopPanel, coinShop, achievements);
        (shop.ShopMM, shop.MenuScr, shop.MOR) = (moneyMenu, menuScript, engine);
        // The carousel is named Carousel and has a RectTransform because the drag command finds it
        // by that name and moves its anchored position.
        shop.NS = Obj("Carousel", shopPanel, rect: true).AddComponent<NewShop>();
        shop.NS.Planes = Enumerable.Range(1, 8).Select(i => Obj("Slot" + i, shop.NS.gameObject)).ToArray();
        shop.NS.Arrows = Obj("Arrows", shop.NS.gameObject);
        (shop.NS.PanelCount, shop.NS.panelWidth, shop.NS.panelOffSet, shop.NS.snapSpeed) = (8, 300, 50, 10);
        shop.NS.SP = shop;
        // Range(2, 7) gives 2 to 8, so Image2 goes into Planes[1], which is Slot2, up to Image8 in
        // Slot8; Slot1 gets no image and array index 0 holds Image2.
        shop.plane_image = Enumerable.Range(2, 7).Select(i => Obj("Image" + i, shop.NS.Planes[i - 1])).ToArray();
        shop.plane_shadow = Enumerable.Range(2, 7).Select(i => Obj("Shadow" + i, shop.NS.Planes[i - 1])).ToArray();
        GameObject bought = Obj("Bought", shopPanel);
        bought.AddComponent<ShowCompeleBuy>().planes = Objs(bought, false, "Bought2", "Bought3", "Bought4", "Bought5", "Bought6", "Bought7", "Bought8");

        // Settings is built again in the game scene; each load clears the scene, so each scene
        // gets its own.
        Settings();
    }

    static void Game()
    {
        GameObject cam = Obj("Camera", tag: "MainCamera");
        var game = cam.AddComponent<GameController>();
        var timer = cam.AddComponent<Timer>();
        var goals = cam.AddComponent<Achive>();
        cam.AddComponent<Paralaps_clouds_ingame>().clouds_GO = Enumerable.Range(1, 9).Select(i => Obj("Cloud" + i)).ToArray();
        // The eight spawn points are children of the camera, so their coordinates are relative to
        // it and they move with it; index 0 becomes Spawn1 at (-9, 12).
        game.spawnPoints = new[] { (-9, 12), (0, 14), (9, 12), (-12, 0), (12, 0), (-9, -12), (0, -14), (9, -12) }
            .Select((p, i) => Obj("Spawn" + (i + 1), cam, p.Item1, p.Item2).transform).ToArray();
        (game.EnemysRespawn, game.MoneysRespawn) = (6, 3);
        // Missile and Coin return trees taken out of the scene, so they get no frame messages
        // until copied.
        game.Enemy = Missile();
        game.Money = Coin();
        game.GameUi = Obj("Hud");
        timer.tim = Txt("Clock", game.GameUi, "0:00", 0, 8);
        game.EndUi = Obj("End", active: false);
        game.CoinsEG = Txt("EndCoins", game.EndUi, "", 0, 3);
        game.TimeEG = Txt("EndTime", game.EndUi, "", 0, 2);
        game.Score = Txt("EndScore", game.EndUi, "", 0, 1);
        game.DoublerGO = Obj("DoublerBadge", game.EndUi, 0, 0);
        game.DoublerText = Txt("Doubler", game.DoublerGO);
        (game.AV, goals.task_2, goals.TM, goals.GC) = (goals, Goals, timer, game);

        GameObject player = Obj("Player", tag: "Player");
        var pilot = player.AddComponent<PlayerController>();
        pilot.speed_plane = new[] { 0.05f, 0.055f, 0.06f, 0.065f, 0.07f, 0.075f, 0.08f, 0.09f };
        pilot.turning_plane = new[] { 100f, 110f, 120f, 130f, 140f, 150f, 160f, 180f };
        pilot.EngineAudio = Obj("EngineSound", player);
        pilot.DethAudio = Obj("BlowSound", player, active: false);
        pilot.DethSource = pilot.DethAudio.AddComponent<AudioSource>();
        pilot.cam = cam;
        pilot.particleSystemObj = Obj("Sparkle", player).AddComponent<ParticleSystem>();
        pilot.MonText = Txt("Coins", game.GameUi, "0", -3, 8);
        player.AddComponent<SkinPlane>().anim_or = player.AddComponent<Animator>();
        // The player's collider lets it overlap the missile body and the coin, which carry
        // colliders too.
        player.AddComponent<Collider2D>();

        var lesson = Obj("Lesson").AddComponent<Lesson>();
        lesson.LessonObject = Txt("LessonPanel", lesson.gameObject, "Hold left or right to turn").gameObject;
        // The lesson panel is made active and then switched off, so it is hidden from the first
        // frame.
        lesson.LessonObject.SetActive(false);
        Settings();
    }

    /// <summary>The missile: its body's grandparent is the root, which the scripts destroy whole.</summary>
    static GameObject Missile()
    {
        GameObject root = Obj("Missile");
        // EnemyController's fields point into the missile's own tree; Instantiate remaps them to
        // the copy's parts, so each copy refers to its own root, body and circle.
        var homing = root.AddComponent<EnemyController>();
        (homing.enemy, homing.SpeedEnemy, homing.RotationSpeed) = (root.transform, 0.08f, 2);
        // Only Body, two levels below the root, is tagged Enemy; its collider radius is 0.3.
        GameObject body = Obj("Body", Obj("Frame", root), tag: "Enemy");
        homing.MS = body.AddComponent<MsSkin>();
        // MsSkin and EnemyController refer to each other; both links are remapped together when
        // the missile is copied.
        homing.MS.EC = homing;
        body.AddComponent<Animator>();
        body.AddComponent<Collider2D>().radius = 0.3f;
        homing.Circle = Obj("Circle", root);
        var nav = homing.Circle.AddComponent<CircleNav>();
        (nav.forw, nav.enemy) = (Obj("Arrow", homing.Circle), root.transform);
        return Engine.Prefab(root);
    }

    static GameObject Coin()
    {
        GameObject coin = Obj("Coin", tag: "Money");
        coin.AddComponent<Money>();
        coin.AddComponent<Collider2D>();
        return Engine.Prefab(coin);
    }

    static void Settings()
    {
        // The settings panel stands at (4, 8); Sounds holds only Clicks, while MusicObj and
        // SoundObj each hold three objects in the order Off, Cross, On.
        var settings = Obj("Settings", null, 4, 8).AddComponent<Music_Sound>();
        settings.Music = Obj("Music", settings.gameObject).AddComponent<AudioSource>();
        settings.Sounds = Objs(settings.gameObject, true, "Clicks");
        settings.MusicObj = Objs(settings.gameObject, true, "MusicOff", "MusicCross", "MusicOn");
        settings.SoundObj = Objs(settings.gameObject, true, "SoundOff", "SoundCross", "SoundOn");
    }
}
