/*
 * Builds every scene and resource from code. Boot resets the host, registers one builder method
 * per scene name and registers the level assets, then loads the Start scene and runs its first
 * frame. Each builder creates GameObjects with Obj, attaches components with Add and fills their
 * inspector fields in the Add callback. Other scenes are built only when Application.LoadLevel is
 * called with their name. The AdServer is made on the first Boot and kept for later ones, and its
 * Url is passed to HTTPClientMain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using PathologicalGames;
using Rooster;
using UnityEngine;

/// <summary>
/// The host's part: the scenes the code loads by name, with the objects and inspector values
/// their jobs read, the Resources assets, and the ad server stand-in.
/// </summary>
public static class Game
{
    /// <summary>
    /// Scene names used by Host.RegisterScene and Application.LoadLevel; Boot loads Start, and Menu
    /// is also set as RoosterAdManager.moregamebackScene.
    /// </summary>
    public const string Start = "Loading";
    public const string Menu = "LgoDWzkWCwkJ";
    public const string Map = "Lg4dfQkQAAI=";
    public const string Shop = "MAcCXjkWCwkJ";
    public const string Level = "Lg4EQC0UAwI/BksPAQ==";
    public const string MoreGames = "MoreGames";
    /// <summary>
    /// The seconds one Host.Step advances: 30 frames a second, about 0.0333 s each.
    /// </summary>
    public const float FrameTime = 1f / 30;

    /// <summary>
    /// The clip names SoundManager can play. Each AudioClip built from this list carries only its
    /// name, and a name not in the list makes GetClip log a warning, so nothing plays.
    /// </summary>
    static readonly string[] clips = { Constants.MENU_MUSIC, "victory", "ARoZWgUbMQQADE0K", "BwoLSwsB", "FwoDcQIcGg==",
        "FwoDcRkeBwsAVA==", "FwoDcRkeBwsAVg==", "FwoDcRkeBwsAVw==", "IQAeXTU0", "IQAeXTU3", "MBsMSQ8qLA==", "MBsMSQ8qLw==" };

    /// <summary>
    /// Static and reused, so a second Boot keeps the first AdServer and its Url.
    /// </summary>
    static AdServer server;

    /// <summary>
    /// A fresh run: the engine reset, the scenes and assets registered, the start scene loaded and
    /// one frame played.
    /// </summary>
    public static void Boot()
    {
        // Scenes and assets are registered before LoadLevel(Start), so the load can find
        // BuildStart; ApplyPendingLoad then builds the scene at once, and the step runs its first
        // frame.
        Host.Reset();
        server = server ?? new AdServer(AdServer.DefaultDataFolder);
        Host.RegisterScene(Start, BuildStart);
        Host.RegisterScene(Menu, BuildMenu);
        Host.RegisterScene(Map, BuildMap);
        Host.RegisterScene(Shop, BuildShop);
        Host.RegisterScene(Level, BuildLevel);
        Host.RegisterScene(MoreGames, BuildMoreGames);
        RegisterAssets();
        Application.LoadLevel(Start);
        Host.ApplyPendingLoad();
        Host.Step(FrameTime);
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent; an object
    /// made inactive can't be found by GameObject.Find until it is turned on.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.transform.localPosition = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// set runs on the new component before Add returns, so its fields are filled at once, while
    /// any loop around the call is still on the same turn.
    /// </summary>
    static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Same, on a new child object called name, or a root object when parent is null.
    /// </summary>
    static T Add<T>(string name, GameObject parent, Action<T> set = null) where T : Component
    {
        return Add(Obj(name, parent), set);
    }

    static UILabel Label(string name, GameObject parent, string text = "")
    {
        return Add<UILabel>(name, parent, l => l.text = text);
    }

    /// <summary>
    /// Registers a parentless object in Resources under path.
    /// </summary>
    static GameObject Asset(string path)
    {
        var go = new GameObject(path);
        Resources.Register(path, go);
        return go;
    }

    static void BuildStart()
    {
        var managers = Obj("Managers");
        // AdmobManager sits on Managers itself; each of the other managers gets its own child of
        // Managers.
        Add<AdmobManager>(managers, a =>
        {
            a.BANNER_ID = "banner-unit";
            a.INTERSTITIAL_ID = "interstitial-unit";
            a.VIDEO_ID = "video-unit";
            a.admobConfig = new AdmobConfig { bannerShow = true, interShow = true };
            a.adSizeType = AdBannerSize.SmartBanner;
            a.admobPosition = AdPosition.Bottom;
        });
        Add<InAppManager>("InApp", managers, i => i.skuListAndroid = new List<string> { "EQoAQRwQMQYI", "ChsIQ1pMVwY=" });
        Add<FBManager>("Services", managers, f =>
        {
            f.InitFacebook = f.InitGCM = f.InitAdFlyer = true;
            f.oneSignalId = "onesignal-app";
            f.googleProject = "google-project";
            f.adFlyerKey = "appsflyer-key";
        });
        Add<RoosterAdManager>("RoosterAds", managers, r =>
        {
            r.userId = "user1";
            r.gameId = "game1";
            r.moregamebackScene = Menu;
            r.autoLoadAd = true;
        });
        Add<HTTPClientMain>("HTTPClient", managers, h => h.url = server.Url);
        var popup = Obj("PopupUpdate", managers, true, 1500, 1500);
        Add<RoosterPopupUpdate>(popup, p => p.txtMessage = Label("Message", popup));
        Add<SoundManager>("Sound", managers, s =>
        {
            s.clips = clips.Select(n => new AudioClip { name = n }).ToList();
            // Effects and music use separate AudioSource children, so a one-shot doesn't replace
            // the music clip.
            s.sound = Add<AudioSource>("SoundFx", s.gameObject);
            s.music = Add<AudioSource>("Music", s.gameObject);
        });
        var loading = Obj("Loading");
        // Light and Full start inactive, and the spinner sits under Light, so it turns only while
        // Light is on.
        var light = Obj("Light", loading, false);
        Add<LoadingManager>(loading, l =>
        {
            l.light = light;
            l.full = Obj("Full", loading, false);
            l.rotate = Add<Rotate>("Spinner", light);
        });
    }

    /// <summary>
    /// Builds the PopupConfirm used in the Menu, Shop and Level scenes. The panel waits at y=-800
    /// inside Fade, and both tweens start disabled and last 0.3 s when run: the panel moves to the
    /// centre, and the fade alpha starts from 0.
    /// </summary>
    static void Confirm()
    {
        var root = Obj("PopupConfirm");
        Add<PopupConfirm>(root, p =>
        {
            p.fade = Obj("Fade", root);
            Add<UISprite>(p.fade);
            p.panelPopup = Obj("Panel", p.fade, true, 0, -800);
            p.txtTitle = Label("Title", p.panelPopup);
            p.txtMessage = Label("Message", p.panelPopup);
            p.tweenPosition = Add<TweenPosition>(p.panelPopup, t =>
            {
                t.from = new Vector3(0, -800);
                t.to = Vector3.zero;
                t.duration = 0.3f;
                t.enabled = false;
            });
            p.tweenAlpha = Add<TweenAlpha>(p.fade, t =>
            {
                t.from = 0;
                t.duration = 0.3f;
                t.enabled = false;
            });
        });
    }

    static void BuildMenu()
    {
        var menu = Obj("Menu");
        Add<MenuManager>(menu, m =>
        {
            m.buttonSound = Add<UISprite>("ButtonSound", menu);
            m.buttonMusic = Add<UISprite>("ButtonMusic", menu);
        });
        Add<OpenIABEventManager>("OpenIAB", null);
        Confirm();
    }

    static void BuildMap()
    {
        // Two scroll areas: worlds in WorldScroll, and the chosen world's levels in LevelScroll,
        // whose group starts inactive at y=-1000.
        var map = Obj("Map");
        var worldGroup = Obj("WorldGroup", map);
        var scroll = Obj("WorldScroll", worldGroup);
        Add<UIPanel>(scroll);
        var dots = Obj("Dots", map);
        var levelGroup = Obj("LevelGroup", map, false, 0, -1000);
        var levelScroll = Obj("LevelScroll", levelGroup);
        Add<UIPanel>(levelScroll);
        var grid = Obj("Grid", levelScroll);
        Add<MapManager>(map, m =>
        {
            m.scrollView = Add<UIScrollView>(scroll);
            m.scrollViewChild = Add<UIScrollView>(levelScroll);
            m.gridChild = Add<UIGrid>(grid);
            m.worldGroup = worldGroup.transform;
            m.levelGroup = levelGroup.transform;
            m.txtRuntime = Label("WorldName", levelGroup);
            m.curve = AnimationCurve.Linear(0, 0, 1, 1);
            m.levelWorldList = new List<Transform>();
            m.dotList = new List<GameObject>();
            m.levelItemList = new List<GameObject>();
            // Five worlds 1000 apart in x (world 3 at 2000), each with a sprite named after its id
            // and an inactive dot; only world 5 starts locked.
            for (int w = 1; w <= 5; w++)
            {
                var world = Obj("World" + w, scroll, true, (w - 1) * 1000);
                int id = w;
                Add<UISprite>(world, s => s.spriteName = "world" + id);
                Add<MapItemWorld>(world, i =>
                {
                    i.worldId = id;
                    i.worldLock = id == 5;
                    i.mapName = "World " + id;
                    i.txtWorldName = Label("Name", world, "World " + id);
                });
                m.levelWorldList.Add(world.transform);
                m.dotList.Add(Obj("Dot" + w, dots, false));
            }
            // EffectBack hangs under the first world's object.
            m.effectBack = Obj("EffectBack", m.levelWorldList[0].gameObject).transform;
            // Four level buttons 200 apart (level 2 at x=200); level 4 is the boss level, as in
            // RegisterAssets.
            for (int l = 1; l <= 4; l++)
            {
                var item = Obj("Level" + l, grid, true, (l - 1) * 200);
                int level = l;
                Add<UISprite>(item);
                Add<MapItemLevel>(item, i =>
                {
                    i.level = level;
                    i.levelBoss = level == 4;
                    i.txtScore = Label("Score", item);
                    i.txtLevel = Label("Number", item);
                });
                m.levelItemList.Add(item);
            }
        });
    }

    static void BuildShop()
    {
        var root = Obj("Shop");
        var shop = Obj("ShopPanel", root);
        // The in-app panel starts 1500 to the right of the coin shop panel.
        var inApp = Obj("InAppPanel", root, true, 1500);
        Add<ShopManager>(root, s =>
        {
            s.txtCoin = Label("Coins", root);
            s.shop = shop.transform;
            s.shopInApp = inApp.transform;
            s.buttonShop = Obj("ButtonShop", root, false);
            s.animCurve = AnimationCurve.Linear(0, 0, 1, 1);
            // All three item icons start at the same spot, (-622, -597).
            s.IconHeart = Obj("IconHeart", root, true, -622, -597).transform;
            s.IconKame = Obj("IconKame", root, true, -622, -597).transform;
            s.IconPower = Obj("IconPower", root, true, -622, -597).transform;
        });
        foreach (var type in new[] { ShopItemType.Heart, ShopItemType.Kame, ShopItemType.Power })
        {
            var item = Obj("Item" + type, shop);
            Add<ShopItem>(item, i =>
            {
                i.title = type.ToString();
                i.type = type;
                i.txtTitle = Label("Title", item);
                i.txtCoin = Label("Price", item);
                i.maxSprite = Obj("Max", item);
                // Six slots 60 apart (slot 3 at x=180); iconList holds the Icon inside each slot,
                // not the slot itself.
                i.iconList = Enumerable.Range(1, 6).Select(n => Obj("Icon" + n, Obj("Slot" + n, item, true, n * 60))).ToList();
            });
        }
        Confirm();
    }

    static void BuildLevel()
    {
        Add<GameManager>("GameManager", null);
        Obj("ODokcw==");
        Obj("Mw4DSwYhBwoJFw==");
        var ui = Obj("UI");
        // UIRoot starts inactive, and so does each popup under it, so a popup shows only when both
        // it and UIRoot are turned on.
        var uiRoot = Obj("UIRoot", ui, false);
        Add<UIMainManager>(ui, u =>
        {
            u.uiRoot = uiRoot;
            u.blockUI = Obj("Block", ui, false);
            u.popupVictory = Obj("PopupVictory", uiRoot, false);
            Add<PopupVictory>(u.popupVictory, p =>
            {
                p.txtCoin = Label("Coins", u.popupVictory);
                p.txtScore = Label("Score", u.popupVictory);
            });
            u.popupDefeat = Obj("PopupDefeat", uiRoot, false);
            Add<PopupDefeat>(u.popupDefeat, p =>
            {
                p.txtCoin = Label("Coins", u.popupDefeat);
                p.gridButton = Add<UIGrid>("Buttons", u.popupDefeat);
                p.panelButton = p.gridButton.transform;
            });
            u.popupFinishBoss = Obj("PopupFinishBoss", uiRoot, false);
            Add<PopupFinishBoss>(u.popupFinishBoss, p =>
            {
                p.buttonTouch = Obj("ButtonTouch", u.popupFinishBoss, true, 0, -600).transform;
                p.lightS = Obj("Light", u.popupFinishBoss, false);
                p.mainFull = Obj("MainFull", u.popupFinishBoss, false);
                p.stars = Enumerable.Range(1, 5).Select(n => Star(Obj("Star" + n, u.popupFinishBoss, false))).ToList();
            });
            // The settings panel is a child of the PopupSettings object and starts inactive.
            Add<PopupSettings>("PopupSettings", uiRoot, p => p.panel = Obj("Panel", p.gameObject, false));
            u.buttonPause = Add<tk2dButton>("ButtonPause", ui);
        });
        var controller = Obj("Controller");
        Add<ControllerManager>(controller, c =>
        {
            c.joyStick = Obj("JoyStick", controller);
            // Six life icons, matching the cap of 6 in GameSharedPref.IsMaxLife; each has a Heart
            // child that ControllerManager.ResetLife turns on or off.
            c.lifeIcons = Enumerable.Range(1, 6)
                .Select(n => Add<LifeAndPowerIcon>("Life" + n, controller, i => i.child = Obj("Heart", i.gameObject))).ToList();
        });
        Add<SmoothFollow>("Camera", null);
        Add<BeginPoint>(Obj("BeginPoint", null, true, -5));
        Add<PanelHelp>(Obj("PanelHelp", null, true, 0, -10), p => p.txtHelp = Add<tk2dTextMesh>("Text", p.gameObject));
        // Pool prefabs sit under an inactive parent, so they stay inactive in the scene.
        var prefabs = Obj("PoolPrefabs", null, false);
        Add<SpawnPool>("Pool", null, p =>
        {
            p.poolName = PoolUtils.POOL_KEY;
            // The prefab list in order: four BulletBoss objects, two plain objects, then a Songoku
            // character.
            foreach (var name in new[] { "OC0YQgYQGjouCl0SVg==", "OC0YQgYQGjouCl0SUA==", "OC0YQgYQGjouCl0SVw==", "OC0YQgYQGjouCl0SUQ==" })
            {
                p.prefabs.Add(Add<BulletBoss>(name, prefabs).transform);
            }
            p.prefabs.Add(Obj("OC0ITwco", prefabs).transform);
            p.prefabs.Add(Obj("OCoLSA8WGjoqDFwEVg==", prefabs).transform);
            p.prefabs.Add(Character<Songoku>(Obj("MAADSQUeGzcABFcEFg==", prefabs)).transform);
        });
        Confirm();
    }

    /// <summary>
    /// Stars start fully transparent; the alpha tween starts at 0, and the scale tween starts at
    /// three times their size.
    /// </summary>
    static GameObject Star(GameObject star)
    {
        Add<UISprite>(star, s => s.color = new Color(1, 1, 1, 0));
        Add<TweenAlpha>(star, t => t.from = 0);
        Add<TweenScale>(star, t => t.from = Vector3.one * 3);
        return star;
    }

    /// <summary>
    /// The skeleton, collider, renderer and motor are added before the character component. When
    /// type is given, that type is added instead of T, and the cast throws if it isn't a T.
    /// </summary>
    static T Character<T>(GameObject go, Action<T> set = null, Type type = null) where T : CharacterBase
    {
        Add<Spine.Unity.SkeletonAnimation>(go);
        Add<BoxCollider2D>(go);
        Add<MeshRenderer>(go);
        Add<PlatformerMotor2D>(go);
        var c = (T)go.AddComponent(type ?? typeof(T));
        set?.Invoke(c);
        return c;
    }

    static void BuildMoreGames()
    {
        var root = Obj("MoreGames");
        // The item templates sit under an inactive parent.
        var prefabs = Obj("Prefabs", null, false);
        Add<MoreGameManager>(root, m =>
        {
            m.grid = Add<UIGrid>("Grid", root);
            m.item = MoreGameItem("Item", prefabs);
            m.itemP = MoreGameItem("ItemPortrait", prefabs);
        });
        // The exit popup starts active at (2000, 2000); its ad slot starts inactive, with ad id 1.
        var exit = Obj("PopupExit", null, true, 2000, 2000);
        Add<RoosterPopupExit>(exit, p =>
        {
            var slot = Obj("ItemAd", exit, false);
            Add<UITexture>(slot);
            p.itemAd = Add<ItemAd>(slot, a => a.idAd = 1);
        });
        Add<AdExitClick>("ButtonAd", exit);
    }

    static MoreGameItem MoreGameItem(string name, GameObject parent)
    {
        var item = Obj(name, parent);
        return Add<MoreGameItem>(item, i =>
        {
            i.txtName = Label("Name", item);
            i.image = Add<UITexture>("Icon", item);
        });
    }

    /// <summary>
    /// The level prefabs by the names GameManager builds (four levels a world, the last a boss
    /// level), the boss HP bar LevelManager loads, and the placeholder image ItemAd loads.
    /// </summary>
    static void RegisterAssets()
    {
        // Twenty level assets, four per world, named by the prefix followed by world and level, so
        // world 2 level 3 ends in 2-3. Each gets time 100 and a Songoku at x=-5 (where the Level
        // scene's BeginPoint sits), and level 4 also gets a boss.
        for (int w = 1; w <= 5; w++)
        {
            for (int l = 1; l <= 4; l++)
            {
                var level = Asset("LwobSwY=" + w + "-" + l);
                bool boss = l == 4;
                Add<LevelManager>(level, m =>
                {
                    m.time = 100;
                    m.levelBoss = boss;
                });
                Character<Songoku>(Obj("Songoku", level, true, -5));
                if (boss)
                {
                    Boss(level, w);
                }
            }
        }
        var hp = Asset("Kx8vQRkG");
        Add<BossHP>(hp, b => b.bar = Add<UISprite>("Bar", hp));
        // A 1x1 texture, registered under the same name it carries.
        Resources.Register("DQoacQ0UAwI=", new Texture2D(1, 1) { name = "DQoacQ0UAwI=" });
    }

    static void Boss(GameObject level, int world)
    {
        var boss = Obj("Boss", level, true, 3);
        // Worlds 2 to 5 index the array with world-2: world 2 gets BossPicollo, 3 BossVegeta, 4
        // Boss4 and 5 Boss5, each with only HP 5 set. RegisterAssets passes only worlds 1 to 5.
        if (world != 1)
        {
            var type = new[] { typeof(BossPicollo), typeof(BossVegeta), typeof(Boss4), typeof(Boss5) }[world - 2];
            Character<EnemyBase>(boss, b => b.HP = 5, type);
            return;
        }
        // World 1's boss points are children of the level, so they sit in level space: stands at
        // x=3 and x=-3, fly 3 up, bullets at (-2, 2) and (2, 2).
        Character<BossTenshinhan>(boss, b =>
        {
            b.pointStand1 = Obj("Stand1", level, true, 3).transform;
            b.pointStand2 = Obj("Stand2", level, true, -3).transform;
            b.pointFly = Obj("Fly", level, true, 0, 3).transform;
            b.pointBullet1 = Obj("Bullet1", level, true, -2, 2).transform;
            b.pointBullet2 = Obj("Bullet2", level, true, 2, 2).transform;
            b.FireBoss = Obj("FireBoss", boss, false);
            // The fire effect starts off, and the gun tip sits 0.51 to the right of the boss.
            b.gunTip = Obj("GunTip", boss, true, 0.51f).transform;
            b.fireRate = 0.5f;
            b.numberShoot = 4;
            b.timeSpawnBeam = 3;
            b.numberStar = 3;
            b.HP = 5;
            b.bulletSpeed = 4;
            b.fireAnimation = "fire";
            b.hitAnimation = "hit";
            b.deathAnimation = "death";
        });
    }
}
