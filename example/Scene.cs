// The host's part: the game's scene, built in code as Unity would load it from the scene file.
// Every object is made under an inactive root, its inspector values are set, then the root is
// activated, so Awake and OnEnable run in Unity's order (GUtility's object first). Art is a blank
// placeholder.
using System;
using System.Collections.Generic;
using System.Reflection;
using CoroutineHelper.API;
using IxlaVel.Gaming.Engine;
using UnityEngine;

/// <summary>
/// Holds the objects the host keeps after loading; Load builds them under a root that stays
/// inactive until every component has its values, and the board and menus are then found through
/// the game's own singletons.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Parent of every object Load makes; it is switched off first and on last, so no component
    /// added under it wakes early.
    /// </summary>
    public GameObject Root;
    /// <summary>
    /// The node template; it also becomes the Grid's prefab and the first entry of the object
    /// pool's prefab list.
    /// </summary>
    public GameObject NodePrefab;

    /// <summary>
    /// Shared 1x1 sprite used by every sprite object; it is static and remade on each Load.
    /// </summary>
    static Sprite blank;

    public static GameScene Load()
    {
        GameScene s = new GameScene();
        // Must be set before the first SpriteObj call, because SpriteObj assigns this sprite to
        // each renderer it adds.
        blank = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        s.Root = new GameObject("Scene");
        // With the root inactive, components added below it have their Awake and OnEnable held
        // back until the root is activated at the end of Load.
        s.Root.SetActive(false);
        Transform root = s.Root.transform;

        // Cameras: the board and the menus share one orthographic view of 9 x 16 units.
        Camera gpCam = Cam(root, "GPCam", "MainCamera", 0);
        // A single entry: aspect ratio 9 by 16 mapped to the full viewport.
        gpCam.gameObject.AddComponent<CamViewPortSize>().VPRData = new[] { new CamVPRInfo { AspectRatio = new Vector2(9, 16), ViewPort = new Rect(0, 0, 1, 1) } };
        // The GUICamera tag is what Program.CellPoint looks up to turn a grid cell into a screen
        // point.
        Camera hudCam = Cam(root, "HUDCam", "GUICamera", 5);
        Camera popupCam = Cam(root, "PopupCam", "Untagged", 8);

        // Prefabs live under an inactive holder, as assets outside the scene.
        GameObject prefabs = Obj(root, "Prefabs", Vector3.zero);
        // The holder stays inactive even after the root is switched on, so templates under it
        // never wake; only copies made from them do.
        prefabs.SetActive(false);
        s.NodePrefab = BuildNodePrefab(prefabs.transform);

        // GUtility first: the others read it in their Awake and OnEnable.
        GUtility gu = Obj(root, "GUtility", Vector3.zero).AddComponent<GUtility>();
        gu.EncryptionKey = "GameDataKey";
        gu.Modes = new List<Mode> { GameMode(GameModes.RegularEndLess), GameMode(GameModes.Timed) };
        gu.Leaderboards = new List<Leaderboard> {
            new Leaderboard { LBoardIOS = "ios.endless", LBoardGPGService = "gpg.endless" },
            new Leaderboard { LBoardIOS = "ios.timed", LBoardGPGService = "gpg.timed" } };
        gu.IsModeBaseGame = true;
        // Chained assignment: both video rewards become 50.
        gu.IOSVideoReward = gu.AndVideoReward = 50;
        gu.ReviewCoin = 20;
        gu.ReviewAfterGame = 2;
        // Chained assignment sets all three banner flags to true.
        gu.IsBannerAd = gu.IsBannerAdDurinGamePlay = gu.IsBannerAdDuringMenus = true;
        gu.AdEveryGameOver = 1;
        gu.AdAfterGameStart = 3;
        gu.BGAdsSecAfter = 30;
        GameObject loading = SpriteObj(root, "Loading", new Vector3(0, 0, -8), Vector3.one);
        // Loading starts hidden; its spinner child is hidden along with it.
        loading.SetActive(false);
        gu.FakeLoading = loading.AddComponent<SpriteAnimationB>();
        // One animation style with two frames, both the blank sprite.
        gu.FakeLoading.Characters = new List<SpriteAnimationStyle> { new SpriteAnimationStyle { Frames = new List<Sprite> { blank, blank } } };
        RotateObj spinner = SpriteObj(loading.transform, "Spinner", Vector3.zero, Vector3.one).AddComponent<RotateObj>();
        spinner.Speed = -180;
        spinner.isIgnoreTimeScale = true;
        // Scaled to 9 by 16 so it covers the whole view; at z -7 it sits just behind Loading at z
        // -8, as seen from the cameras at z -10.
        gu.FakeTint = SpriteObj(root, "FakeTint", new Vector3(0, 0, -7), new Vector3(9, 16, 1));
        gu.FakeTint.SetActive(false);

        // The popup window, its four buttons and the place of each location.
        PopupManager pm = Obj(root, "PopupManager", Vector3.zero).AddComponent<PopupManager>();
        // Starts at the same spot as CenterPos below.
        pm.Window = SpriteObj(root, "PopupWindow", new Vector3(0, -1.5f, -5), Vector3.one);
        pm.TitleTM = Text(pm.Window.transform, "Title", new Vector3(0, 1.8f, -0.1f), string.Empty);
        pm.MessageTM = Text(pm.Window.transform, "Message", new Vector3(0, 0.5f, -0.1f), string.Empty);
        // The four popup buttons each call PopupButtonClick on the PopupManager and differ only in
        // the data they pass; OK and Close share one position.
        pm.YesBtn = Btn(pm.Window.transform, "Yes", Menus.Popup, new Vector3(-2, -2.6f, -0.1f), "PopupButtonClick", "yes", pm).gameObject;
        pm.NoBtn = Btn(pm.Window.transform, "No", Menus.Popup, new Vector3(2, -2.6f, -0.1f), "PopupButtonClick", "no", pm).gameObject;
        pm.OkBtn = Btn(pm.Window.transform, "OK", Menus.Popup, new Vector3(0, -2.6f, -0.1f), "PopupButtonClick", "ok", pm).gameObject;
        pm.CloseBtn = Btn(pm.Window.transform, "Close", Menus.Popup, new Vector3(0, -2.6f, -0.1f), "PopupButtonClick", "close", pm).gameObject;
        pm.CoinsGrp = Obj(pm.Window.transform, "Coins", new Vector3(3, 1.8f, -0.1f));
        pm.CoinsTM = Text(pm.CoinsGrp.transform, "CoinsText", Vector3.zero, string.Empty);
        // Each location's window position; the z of -5 matches the window's own start position.
        pm.CenterPos = new Vector3(0, -1.5f, -5);
        pm.TopPos = new Vector3(0, 5.5f, -5);
        pm.BottomPos = new Vector3(0, -5, -5);
        // AutoHideAfter -1 is passed through as is; unless told otherwise, a popup gets the Close
        // button scheme and the centre location.
        pm.Defaults = new PopupDefaultValues { ButtonScheme = ButtonSchemes.Close, Location = PopupLocations.Center, AutoHideAfter = -1, TMCharSize = 0.01, PopupBGColor = Color.gray, DescriptionTextColor = Color.white };
        // Hidden only after its texts and buttons are made, so they start inactive with it.
        pm.Window.SetActive(false);

        // The pooled prefabs: 1 swap marker, 2 swap trail, 3 score bubble, 4 rocket, 5 removal
        // particles, 6 tap particle.
        ObjectPoolManager pool = Obj(root, "ObjectPool", Vector3.zero).AddComponent<ObjectPoolManager>();
        // The score bubble is a text object made under the inactive Prefabs holder.
        GameObject bubble = Text(prefabs.transform, "ScoreBubble", Vector3.zero, string.Empty).gameObject;
        FloatingScore fs = bubble.AddComponent<FloatingScore>();
        // Program.Screen reads this TextMesh for each live bubble and prints it as the projected
        // score.
        fs.text = bubble.GetComponent<TextMesh>();
        fs.rate = 1;
        fs.alphaRate = 0.5f;
        fs.speed = new Vector2(2, 0.5f);
        fs.xDistance = 0.2f;
        fs.z = -2;
        fs.c1 = Color.white;
        GameObject rocket = SpriteObj(prefabs.transform, "Rocket", Vector3.zero, Vector3.one);
        rocket.AddComponent<RocketParticle>().time = 0.5f;
        GameObject removal = Particles(prefabs.transform, "RemovalParticles");
        removal.AddComponent<CFX_ShurikenThreadFix>();
        // The node prefab is at index 0, which makes the numbers in the comment above match list
        // positions one to six.
        pool.Prefabs = new List<GameObject> { s.NodePrefab, SpriteObj(prefabs.transform, "SwapMarker", Vector3.zero, Vector3.one),
            SpriteObj(prefabs.transform, "SwapTrail", Vector3.zero, Vector3.one), bubble, rocket, removal, Particles(prefabs.transform, "TapParticle") };

        // Sounds: a placeholder clip each.
        Obj(root, "SFX", Vector3.zero, typeof(AudioSource)).AddComponent<SFX>().Clips = new List<AudioClip> { Clip("click") };
        Obj(root, "BGSound", Vector3.zero, typeof(AudioSource)).AddComponent<BGSound>().Clips = new List<AudioClip> { Clip("music") };
        Obj(root, "OneShotSFX", Vector3.zero, typeof(AudioSource)).AddComponent<OneShotSFXManager>();
        MSOnPSManager ms = Obj(root, "MSOnPSManager", Vector3.zero).AddComponent<MSOnPSManager>();
        ms.SparkFountaionBrust = Particles(prefabs.transform, "SparkFountain");
        // Overrides the OnlyDeactivate value that Particles sets to true, and adds a 2 second
        // delayed delete as well.
        ms.SparkFountaionBrust.GetComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = false;
        ms.SparkFountaionBrust.AddComponent<WFX_Demo_DeleteAfterDelay>().delay = 2;
        // This is the same SpriteAnimationB instance that GUtility holds as FakeLoading.
        ms.SpriteAnimations = new List<SpriteAnimationB> { gu.FakeLoading };

        // Outside services and the game's helpers.
        Obj(root, "AdsMCG", Vector3.zero).AddComponent<AdsMCG>();
        InAppManager store = Obj(root, "InAppManager", Vector3.zero).AddComponent<InAppManager>();
        // The store buttons built in BuildMenus call PurchaseItem on this component with data "1"
        // and "2".
        store.Products = new List<string> { "removeads", "coinpack_small", "coinpack_big" };
        Obj(root, "GoogleTracking", Vector3.zero).AddComponent<GoogleTracking>();
        Obj(root, "CommandManager", Vector3.zero).AddComponent<CommandManager>();
        Obj(root, "CoroutineManager", Vector3.zero).AddComponent<CoroutineManager>();
        Obj(root, "Suggestion", Vector3.zero).AddComponent<Suggestion>();

        // Menus are built before the board because ExcludeButtons below reads the buttons of the
        // gameplay group.
        MenuManager mm = BuildMenus(root, gu, store, gpCam, hudCam);

        // The board: GPLogic and Grid on one object, the nodes under NodeParent.
        GameObject gp = Obj(root, "GPLogic", Vector3.zero);
        GPLogic gl = gp.AddComponent<GPLogic>();
        // GPLogic and Grid share one object; the Grid gets the node prefab and, through
        // reflection, its private parent.
        Grid grid = gp.AddComponent<Grid>();
        grid.prefab = s.NodePrefab;
        Transform nodeParent = Obj(root, "NodeParent", Vector3.zero).transform;
        Set(grid, "_parent", nodeParent);
        gl.NodeParent = nodeParent;
        // The shake component sits on the node parent, so shaking moves every node at once.
        gl.ShakeObjects = new List<ShakeObject> { nodeParent.gameObject.AddComponent<ShakeObject>() };
        gl.GPCamTr = gpCam.transform;
        gl.HUDCam = hudCam;
        gl.PopupCam = popupCam;
        gl.GPHelpParent = Obj(root, "GPHelp", Vector3.zero);
        // Clouds sit at z 5, behind the board and menus, which are at z 0 or nearer.
        gl.CloudParents = Obj(root, "Clouds", new Vector3(0, 0, 5));
        Cloud(gl.CloudParents.transform, "Cloud1", new Vector3(-2, 6.8f, 0), 0.3f);
        Cloud(gl.CloudParents.transform, "Cloud2", new Vector3(3, -6.8f, 0), 0.2f);
        gl.GameOverClip = Clip("gameover");
        gl.BestScoreClip = Clip("bestscore");
        gl.NodeJoinClip = Clip("join");
        gl.NoMatchClip = Clip("nomatch");
        gl.NodeSwapClip = Clip("swap");
        gl.NodeRemoveClip = Clip("remove");
        gl.BonusScoreClip = Clip("bonus");
        gl.nodeSprite = blank;
        List<NodeVisualInfo> infos = new List<NodeVisualInfo>();
        // Fifteen tiles, doubling from 1 to 16384. Example: 1024 gets color Lerp(white, red,
        // 0.0625), auto-deposit true and bonas 1024 / 512 * 10 = 20; 256 gets bonas 0 and no
        // auto-deposit; 16384 is fully red with bonas 320.
        for (int score = 1; score <= 16384; score *= 2)
        {
            // 512 and up are auto-deposited for a coin bonus.
            infos.Add(new NodeVisualInfo { Score = score, color = Color.Lerp(Color.white, Color.red, score / 16384f), isAutoDeposit = score >= 512, bonas = score >= 512 ? score / 512 * 10 : 0, textSize = 1 });
        }
        gl.nodeVisualInfo = infos.ToArray();
        // Five numbers with counts 4, 4, 3, 2, 1, fourteen entries in all.
        gl.numberInfo = new[] { Bag(1, 4), Bag(2, 4), Bag(4, 3), Bag(8, 2), Bag(16, 1) };
        gl.Layer = Menus.Gameplay;
        gl.TouchZoneType = ScreenTouchZoneType.FullScreen;
        // The true argument includes inactive children; the gameplay group is still inactive here,
        // so without it PauseGame, ShowRemovePower and ShowSwapPower would not be found.
        gl.ExcludeButtons = mm.GamePlayGrpGo.GetComponentsInChildren<Button>(true);
        gl.CamOrthoSize = new Vector2(8, 10);
        gl.OrthoSizeAtLength = new Vector2(10, 20);

        // Awake and OnEnable now run for every object under the root that is active in the
        // hierarchy; the menu groups, popup window, loading art, hand and prefabs stay inactive.
        s.Root.SetActive(true);
        return s;
    }

    /// <summary>
    /// Builds each menu group inactive, with its buttons on that menu's layer, and wires the text
    /// meshes the MenuManager updates.
    /// </summary>
    static MenuManager BuildMenus(Transform root, GUtility gu, InAppManager store, Camera gpCam, Camera hudCam)
    {
        MenuManager mm = Obj(root, "MenuManager", Vector3.zero).AddComponent<MenuManager>();
        // The game starts on the splash menu; Program.Launch then runs frames until both menu and
        // layer are MainMenu.
        mm.ActiveMenu = Menus.Splash;
        mm.GPCam = gpCam;
        mm.HUDCam = hudCam;

        // The top bar: coins with their border, always on screen.
        GameObject bar = Obj(root, "TopBar", new Vector3(0, 7, -1));
        mm.TBBarsPosition4BannerAd = new List<TBBarBannerAdsSetting> { new TBBarBannerAdsSetting { BarGrp = bar, BarPos = new Vector2(6.5f, 7) } };
        TextMesh coins = Text(bar.transform, "Coins", new Vector3(2.5f, 0, 0), "0");
        mm.CoinsTMs = new List<TextMesh> { coins };
        mm.BSizeCoin = new Vector2(20, 60);
        // Ties the coin text to its border and to an icon shown on its left, 0.3 units away.
        mm.CoinsBaT = new[] { new BorderAsText { Text = coins, Border = Obj(bar.transform, "CoinsBorder", new Vector3(2.5f, 0, 0.1f)).AddComponent<exSpriteBorder>(),
            Icon = SpriteObj(bar.transform, "CoinIcon", new Vector3(1.5f, 0, 0), Vector3.one * 0.5f).transform, IconDist = 0.3f, Align = TextAlignment.Center, Side = IconShowSide.Left } };

        // Splash: a logo that fades in (FadeGroup), then the group fades out.
        mm.SpalshGrpGo = Obj(root, "Splash", new Vector3(0, 0, -3));
        GameObject logo = SpriteObj(mm.SpalshGrpGo.transform, "Logo", Vector3.zero, new Vector3(4, 4, 1));
        mm.SplashObjs = new List<GameObject> { logo };
        FadeGroup fade = mm.SpalshGrpGo.AddComponent<FadeGroup>();
        fade.FadeObjects = new List<GameObject> { logo };
        // The fade goes from 0 to 1; GUtility gets this same FadeGroup.
        fade.STValue = 0;
        fade.ENValue = 1;
        gu.FadeObject = fade;

        mm.MainMenuGrpGo = Group(root, "MainMenu");
        // StartGame must stay first: TutoHandPos below takes MainMenuObjs[0]. Several button
        // names, such as GoBack, ShareGame and RePlayGame, recur on other layers, and
        // Program.Click tells them apart only by the current layer.
        mm.MainMenuObjs = new List<GameObject> {
            Btn(mm.MainMenuGrpGo.transform, "StartGame", Menus.MainMenu, new Vector3(0, 3, 0), "StartGame", "0").gameObject,
            Btn(mm.MainMenuGrpGo.transform, "OpenOptionMenu", Menus.MainMenu, new Vector3(-2.5f, 1.5f, 0), "OpenOptionMenu", "").gameObject,
            Btn(mm.MainMenuGrpGo.transform, "OpenStoreMenu", Menus.MainMenu, new Vector3(2.5f, 1.5f, 0), "OpenStoreMenu", "").gameObject,
            Btn(mm.MainMenuGrpGo.transform, "OpenFreeCoinMenu", Menus.MainMenu, new Vector3(-2.5f, 0, 0), "OpenFreeCoinMenu", "").gameObject,
            Btn(mm.MainMenuGrpGo.transform, "ShowLeaderboard", Menus.MainMenu, new Vector3(2.5f, 0, 0), "ShowLeaderboard", "").gameObject,
            Btn(mm.MainMenuGrpGo.transform, "ShowAchievemetns", Menus.MainMenu, new Vector3(-2.5f, -1.5f, 0), "ShowAchievemetns", "", gu).gameObject,
            Btn(mm.MainMenuGrpGo.transform, "ShareGame", Menus.MainMenu, new Vector3(2.5f, -1.5f, 0), "ShareGame", "Native").gameObject,
            Btn(mm.MainMenuGrpGo.transform, "RemoveAds", Menus.MainMenu, new Vector3(-2.5f, -3, 0), "RemoveAds", "").gameObject,
            Btn(mm.MainMenuGrpGo.transform, "BestGames", Menus.MainMenu, new Vector3(2.5f, -3, 0), "BestGames", "0").gameObject };
        mm.MMPlayerNameKI = Keyboard(mm.MainMenuGrpGo.transform, Menus.MainMenu, new Vector3(0, -4.5f, 0));
        // Added after the list is built, so index 0 is still StartGame.
        mm.MainMenuObjs.Add(mm.MMPlayerNameKI.gameObject);
        GameObject handHolder = Obj(root, "HandHolder", new Vector3(0, 0, -6));
        mm.Hand = SpriteObj(handHolder.transform, "Hand", Vector3.zero, Vector3.one).transform;
        // Program.Screen reports where the hand points only while this object is active and its x
        // scale exceeds 0.01.
        mm.Hand.gameObject.SetActive(false);
        mm.TutoHandPos = new List<Transform> { mm.MainMenuObjs[0].transform };

        mm.OptionGrpGo = Group(root, "Option");
        Button sound = Btn(mm.OptionGrpGo.transform, "SoundChange", Menus.Option, new Vector3(0, 3, -1), "SoundChange", "");
        Button sfx = Btn(mm.OptionGrpGo.transform, "SFXChange", Menus.Option, new Vector3(-2.5f, 1.5f, -1), "SFXChange", "");
        Button music = Btn(mm.OptionGrpGo.transform, "MusicChange", Menus.Option, new Vector3(2.5f, 1.5f, -1), "MusicChange", "");
        mm.SoundButtons = new List<Button> { sound };
        mm.SFXButton = new List<Button> { sfx };
        mm.MusicButton = new List<Button> { music };
        // The on and off labels sit under their buttons; Program.Screen prints entry 0 of each
        // while the option group is active.
        mm.SFXOnOff = new List<TextMesh> { Text(sfx.transform, "SFXOnOff", new Vector3(0, -0.7f, 0), "On") };
        mm.MusicOnOff = new List<TextMesh> { Text(music.transform, "MusicOnOff", new Vector3(0, -0.7f, 0), "On") };
        mm.OptionObjs = new List<GameObject> { sound.gameObject, sfx.gameObject, music.gameObject,
            Btn(mm.OptionGrpGo.transform, "AskForReview", Menus.Option, new Vector3(0, 0, -1), "AskForReview", "", gu).gameObject,
            Btn(mm.OptionGrpGo.transform, "GoBack", Menus.Option, new Vector3(0, -3, -1), "GoBack", "").gameObject };

        mm.StoreGrpGo = Group(root, "Store");
        mm.StoreObjs = new List<GameObject> {
            Btn(mm.StoreGrpGo.transform, "BuyCoinsSmall", Menus.Store, new Vector3(0, 3, 0), "PurchaseItem", "1", store).gameObject,
            Btn(mm.StoreGrpGo.transform, "BuyCoinsBig", Menus.Store, new Vector3(0, 1.5f, 0), "PurchaseItem", "2", store).gameObject,
            Btn(mm.StoreGrpGo.transform, "RestorePurchase", Menus.Store, new Vector3(0, 0, 0), "RestorePurchase", "", store).gameObject,
            Btn(mm.StoreGrpGo.transform, "GoBack", Menus.Store, new Vector3(0, -3, 0), "GoBack", "").gameObject };

        mm.FreeCoinGrpGo = Group(root, "FreeCoin");
        mm.FBLogo = SpriteObj(mm.FreeCoinGrpGo.transform, "FBLogo", new Vector3(-2.5f, 3, 0), Vector3.one);
        mm.FBBribeGrp = Obj(mm.FreeCoinGrpGo.transform, "FBBribe", new Vector3(-1.5f, 3, 0));
        mm.FBBribeTM = Text(mm.FBBribeGrp.transform, "FBBribeText", Vector3.zero, string.Empty);
        mm.FBLogoPos = new Vector2(3.2f, 3);
        mm.TWLogo = SpriteObj(mm.FreeCoinGrpGo.transform, "TWLogo", new Vector3(2.5f, 3, 0), Vector3.one);
        mm.TWBribeGrp = Obj(mm.FreeCoinGrpGo.transform, "TWBribe", new Vector3(3.5f, 3, 0));
        mm.TWBribeTM = Text(mm.TWBribeGrp.transform, "TWBribeText", Vector3.zero, string.Empty);
        mm.TWLogoPos = new Vector2(3.2f, 3);
        // The video button carries its own reward text 0.7 units below it.
        Button video = Btn(mm.FreeCoinGrpGo.transform, "CallAdsForFreeCash", Menus.FreeCoin, new Vector3(0, 1.5f, 0), "CallAdsForFreeCash", "");
        mm.RVidBribeTM = Text(video.transform, "VideoBribe", new Vector3(0, -0.7f, 0), string.Empty);
        mm.FreeCoinObjs = new List<GameObject> { video.gameObject,
            Btn(mm.FreeCoinGrpGo.transform, "ShareGame", Menus.FreeCoin, new Vector3(0, 0, 0), "ShareGame", "Native").gameObject,
            Btn(mm.FreeCoinGrpGo.transform, "GoBack", Menus.FreeCoin, new Vector3(0, -3, 0), "GoBack", "").gameObject };

        // Gameplay: the HUD above the board.
        mm.GamePlayGrpGo = Group(root, "Gameplay");
        TextMesh score = Text(mm.GamePlayGrpGo.transform, "Score", new Vector3(-2, 4.6f, 0), "0");
        TextMesh best = Text(mm.GamePlayGrpGo.transform, "Best", new Vector3(2, 4.6f, 0), "0");
        mm.GamePlayObjs = new List<GameObject> { score.gameObject, best.gameObject,
            Btn(mm.GamePlayGrpGo.transform, "PauseGame", Menus.Gameplay, new Vector3(-3, 5.8f, 0), "PauseGame", "1").gameObject,
            Btn(mm.GamePlayGrpGo.transform, "ShowRemovePower", Menus.Gameplay, new Vector3(-1.5f, -5.5f, 0), "ShowRemovePower", "").gameObject,
            Btn(mm.GamePlayGrpGo.transform, "ShowSwapPower", Menus.Gameplay, new Vector3(1.5f, -5.5f, 0), "ShowSwapPower", "").gameObject };

        mm.PauseGrpGo = Group(root, "Pause");
        mm.PauseObjs = new List<GameObject> {
            Btn(mm.PauseGrpGo.transform, "ResumeGame", Menus.Pause, new Vector3(0, 3, -2), "ResumeGame", "").gameObject,
            Btn(mm.PauseGrpGo.transform, "RePlayGame", Menus.Pause, new Vector3(0, 1.5f, -2), "RePlayGame", "0").gameObject,
            Btn(mm.PauseGrpGo.transform, "ChangeMode", Menus.Pause, new Vector3(0, 0, -2), "ChangeMode", "").gameObject,
            Btn(mm.PauseGrpGo.transform, "MainMenu", Menus.Pause, new Vector3(0, -1.5f, -2), "MainMenu", "1").gameObject };

        mm.GameOverGrpGo = Group(root, "GameOver");
        TextMesh goScore = Text(mm.GameOverGrpGo.transform, "GameOverScore", new Vector3(-2, 6, -2), "0");
        TextMesh goBest = Text(mm.GameOverGrpGo.transform, "GameOverBest", new Vector3(2, 6, -2), "0");
        // Index 0 of each list is the HUD text and index 1 the game over text; Program.Screen
        // prints index 0.
        mm.ScoreTMs = new List<TextMesh> { score, goScore };
        mm.BestScoreTMs = new List<TextMesh> { best, goBest };
        // TapToRestart is itself a RePlayGame button and also the third game over object.
        mm.TapToRestart = Btn(mm.GameOverGrpGo.transform, "RePlayGame", Menus.GameOver, new Vector3(0, 4.5f, -2), "RePlayGame", "0").gameObject;
        mm.GameOverObjs = new List<GameObject> { goScore.gameObject, goBest.gameObject, mm.TapToRestart,
            Btn(mm.GameOverGrpGo.transform, "CallAdsForFreeContinue", Menus.GameOver, new Vector3(0, 3, -2), "CallAdsForFreeContinue", "").gameObject,
            Btn(mm.GameOverGrpGo.transform, "ChangeMode", Menus.GameOver, new Vector3(-2.5f, 1.5f, -2), "ChangeMode", "").gameObject,
            Btn(mm.GameOverGrpGo.transform, "MainMenu", Menus.GameOver, new Vector3(2.5f, 1.5f, -2), "MainMenu", "1").gameObject,
            Btn(mm.GameOverGrpGo.transform, "ShareHighscore", Menus.GameOver, new Vector3(-2.5f, 0, -2), "ShareHighscore", "Native").gameObject,
            Btn(mm.GameOverGrpGo.transform, "ShowLeaderboard", Menus.GameOver, new Vector3(2.5f, 0, -2), "ShowLeaderboard", "").gameObject };
        mm.GOPlayerNameKI = Keyboard(mm.GameOverGrpGo.transform, Menus.GameOver, new Vector3(0, -1.5f, -2));
        mm.GameOverObjs.Add(mm.GOPlayerNameKI.gameObject);
        return mm;
    }

    /// <summary>
    /// The node is both a sprite and a Button, and its down, up, click and focus-loss events are
    /// raised with OnlyOnSelf and no receiver.
    /// </summary>
    static GameObject BuildNodePrefab(Transform prefabs)
    {
        GameObject node = SpriteObj(prefabs, "Node", Vector3.zero, Vector3.one);
        Node n = node.AddComponent<Node>();
        exSpriteFont text = Obj(node.transform, "Text", new Vector3(0, 0, -0.1f)).AddComponent<exSpriteFont>();
        // The node's cell text field is private, so it is set by reflection.
        Set(n, "_cellText", text);
        Button b = node.AddComponent<Button>();
        // Flags combined with OR, so the node counts as a button on both the gameplay and popup
        // layers; Program.Screen leaves buttons carrying a Node out of its list.
        b.Layer = Menus.Gameplay | Menus.Popup;
        b.RectDrawDealy = 0;
        b.DownEvent = new List<ButtonEvent> { Event("OnTouchDown", "", MethodCallTypes.OnlyOnSelf, null) };
        b.UpEvent = new List<ButtonEvent> { Event("OnTouchUp", "", MethodCallTypes.OnlyOnSelf, null) };
        b.ClickEvent = new List<ButtonEvent> { Event("OnClick", "", MethodCallTypes.OnlyOnSelf, null) };
        b.LostFocusEvent = new List<ButtonEvent> { Event("OnFocusOut", "", MethodCallTypes.OnlyOnSelf, null) };
        return node;
    }

    /// <summary>
    /// Both modes are identical apart from the name: a 6 by 7 grid and the same costs. The enum
    /// name goes into the achievement ids, so Timed gives "ios.512.Timed" and "gpg.512.Timed".
    /// </summary>
    static Mode GameMode(GameModes name)
    {
        return new Mode {
            ModeName = name, IsModeActive = true, GridSize = new GridIndex(6, 7), SpaceB2Node = new Vector2(0.1f, 0.1f), NodeScale = Vector2.one,
            RemoveTilePowerCost = 100, SwapTilePowerCost = 60, UndoMovePowerCost = 40, MaxUndoStep = 3, RemoveTileCount = 3,
            RemoveableTiles = new List<int> { 1, 2, 4 }, RemoveableTilesPower = new List<int> { 1, 2, 4, 8 },
            Achievements = new List<Achievement> { new Achievement { IOSID = "ios.512." + name, GPGID = "gpg.512." + name, AType = AchievementType.Score, AchiValue = 512, Message = "Make 512" } } };
    }

    static NumberDataInfo Bag(int number, int count)
    {
        return new NumberDataInfo { number = number, count = count };
    }

    /// <summary>
    /// A menu button: a blank sprite whose rect is its touch zone, on its menu's layer; a click
    /// posts the notification, or calls the method on the receiver when one is given.
    /// </summary>
    static Button Btn(Transform parent, string name, Menus layer, Vector3 pos, string function, string data, Component receiver = null)
    {
        GameObject go = SpriteObj(parent, name, pos, Vector3.one);
        Button b = go.AddComponent<Button>();
        b.Layer = layer;
        // With no receiver the click is posted as a notification; with one, the call goes to that
        // component through Selected.
        b.ClickEvent = new List<ButtonEvent> { Event(function, data, receiver == null ? MethodCallTypes.Notification : MethodCallTypes.Selected, receiver) };
        // Every menu button plays SFX clip number 0; the SFX component in Load holds a single
        // clip.
        b.ClickEvent[0].IsSound = true;
        b.ClickEvent[0].SFXClipNo = 0;
        b.GotFocusEvent = new List<ButtonEvent> { Event("HoverInPopEffect", "", MethodCallTypes.Notification, null) };
        b.LostFocusEvent = new List<ButtonEvent> { Event("HoverOutPopEffect", "", MethodCallTypes.Notification, null) };
        // Chained assignment: both focus events carry the button's own object as their extra
        // object.
        b.GotFocusEvent[0].EventData.ExtraGameObject = b.LostFocusEvent[0].EventData.ExtraGameObject = go;
        return b;
    }

    static ButtonEvent Event(string function, string data, MethodCallTypes at, Component receiver)
    {
        // The receiver list always has exactly one entry, which is null when no receiver was
        // given.
        return new ButtonEvent { Function = function, CallMethodAt = at, EventData = new ButtonEventArgs(null, data, null), SelectedRecevicer = new List<Component> { receiver } };
    }

    static KeyboardInst Keyboard(Transform parent, Menus layer, Vector3 pos)
    {
        // Both player name buttons are named PlayerName, one on the main menu and one on the game
        // over layer, so only the current layer picks one.
        Button b = Btn(parent, "PlayerName", layer, pos, "OpenKeyboard", "");
        // Btn chose Notification because no receiver was given; this switches the OpenKeyboard
        // call to OnlyOnSelf, as the node's events use.
        b.ClickEvent[0].CallMethodAt = MethodCallTypes.OnlyOnSelf;
        KeyboardInst ki = b.gameObject.AddComponent<KeyboardInst>();
        ki.ValueTM = Text(b.transform, "Name", new Vector3(0, 0, -0.1f), string.Empty);
        return ki;
    }

    static void Cloud(Transform parent, string name, Vector3 pos, float speed)
    {
        CloudMover cm = SpriteObj(parent, name, pos, new Vector3(2, 1, 1)).AddComponent<CloudMover>();
        // The cloud's fields are private, so they are set by reflection: speed, and positions -6
        // and 6 used for its reset.
        Set(cm, "speed", speed);
        Set(cm, "resetFromPos", -6f);
        Set(cm, "resetAtPos", 6f);
    }

    static GameObject Group(Transform root, string name)
    {
        GameObject g = Obj(root, name, Vector3.zero);
        // Every menu group starts inactive.
        g.SetActive(false);
        return g;
    }

    static GameObject Obj(Transform parent, string name, Vector3 pos, params Type[] components)
    {
        GameObject go = new GameObject(name);
        // The parent is set first, so the position given is relative to the parent.
        go.transform.parent = parent;
        go.transform.localPosition = pos;
        foreach (Type t in components)
            go.AddComponent(t);
        return go;
    }

    static GameObject SpriteObj(Transform parent, string name, Vector3 pos, Vector3 scale)
    {
        GameObject go = Obj(parent, name, pos);
        go.transform.localScale = scale;
        // Uses the shared blank sprite, so it only works after Load has created it.
        go.AddComponent<SpriteRenderer>().sprite = blank;
        return go;
    }

    static TextMesh Text(Transform parent, string name, Vector3 pos, string text)
    {
        // The MeshRenderer is added before the TextMesh.
        GameObject go = Obj(parent, name, pos, typeof(MeshRenderer));
        TextMesh tm = go.AddComponent<TextMesh>();
        tm.text = text;
        tm.characterSize = 0.1f;
        return tm;
    }

    static GameObject Particles(Transform parent, string name)
    {
        GameObject go = Obj(parent, name, Vector3.zero);
        // Every particle object lasts 0.6 seconds and by default is only deactivated when done.
        go.AddComponent<ParticleSystem>().duration = 0.6f;
        go.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        return go;
    }

    static Camera Cam(Transform root, string name, string tag, int layer)
    {
        // Each camera sits 10 units back at z -10 on its own layer and gets orthographicSize 8.
        GameObject go = Obj(root, name, new Vector3(0, 0, -10));
        go.tag = tag;
        go.layer = layer;
        Camera c = go.AddComponent<Camera>();
        c.orthographicSize = 8;
        return c;
    }

    static AudioClip Clip(string name)
    {
        // 44100 samples at 44100 Hz on one channel, that is one second, not streamed.
        return AudioClip.Create(name, 44100, 1, 44100, false);
    }

    /// <summary>
    /// Sets a private [SerializeField] the way the inspector does.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        // Only fields declared on the target's runtime type are found, not private ones of a base
        // class; a misspelled name makes GetField return null, and the SetValue call then throws a
        // NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
