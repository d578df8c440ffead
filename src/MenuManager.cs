/*
 * Drives the game's screen flow and its shared HUD readouts. Screens open and close through
 * coroutines that set the engine's current layer to Wait, activate or deactivate a group object,
 * start a punch-in or punch-out animation and wait for it; only then do they record the new
 * ActiveMenu and layer. Back navigation uses LastMenuStack: most open coroutines push onto it, and
 * the main menu, gameplay and game-over screens reset it. Awake subscribes the instance to named
 * notifications, and Start schedules repeating coin and score refreshes that write every
 * registered text and sprite-font label, then resize their borders and move their icons. Sound
 * toggles, banner-ad visibility with matching bar offsets, bribe labels on the free-coin screen
 * and player-name saving from two keyboard widgets are handled here too.
 */
using UnityEngine;
using System.Collections;
using IxlaVel.Gaming.Engine;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Awake assigns Me directly, so the instance reachable through MenuManager.Me is the last one that
/// woke.
/// </summary>
public class MenuManager : Singleton<MenuManager>
{
    /// <summary>
    /// The screen currently recorded as shown. Open coroutines assign it only after their entry
    /// animation finishes, so while a screen animates in this still names the previous one.
    /// CloseCurMenu and SetLastStack both rely on that.
    /// </summary>
    public Menus ActiveMenu;
    /// <summary>
    /// Back-navigation history with the most recent entry at index 0. SetLastStack and
    /// OpenGameOverMenu insert at the front, and GoBack reads and removes from the front.
    /// </summary>
    public List<Menus> LastMenuStack = new List<Menus>();

    public Camera GPCam;
    public Camera HUDCam;

    public GameObject MenuBG, MenuBGTint, GPBG;

    /// <summary>
    /// Each entry pairs a bar group with two local y values: BarPos.x is used while a banner ad is
    /// on screen, and BarPos.y otherwise.
    /// </summary>
    [Header("Top Bottom Bar setting for Banner Ads")]public List<TBBarBannerAdsSetting> TBBarsPosition4BannerAd;
    [Header("Score 'n' Coins")]public List<TextMesh> CoinsTMs;public List<exSpriteFont> CoinsSFs;
    /// <summary>
    /// BSizeCoin, like BSizeScore and BSizeBestScore, holds padding in x, added to the scaled text
    /// width, and the minimum border width in y. SetBoraderAsText shows how they are applied.
    /// </summary>
    [Space(5)]public Vector2 BSizeCoin;public BorderAsText[] CoinsBaT;

    [Space(10)]
    public List<TextMesh> ScoreTMs; public List<exSpriteFont> ScoreSFs;
    [Space(5)]
    public List<TextMesh> BestScoreTMs; public List<exSpriteFont> BestScoreSFs;

    [Space(5)]public Vector2 BSizeScore; public BorderAsText[] ScoreBaT;
    public Vector2 BSizeBestScore; public BorderAsText[] BestScoreBaT;

    [Header("Sound Related")]
    public List<Button> SoundButtons;
    public List<Button> SFXButton;
    public List<Button> MusicButton;
    public List<TextMesh> SFXOnOff;
    public List<TextMesh> MusicOnOff;

    [Space(10)]
    [Header("Dummy Splash Related")]
    public GameObject SpalshGrpGo;
    public List<GameObject> SplashObjs;

    [Space(10)]
    [Header("Main Menu Related")]
    public GameObject MainMenuGrpGo;
    public List<GameObject> MainMenuObjs;
    /// <summary>
    /// OpenMainMenu fills this widget from saved progress, and its close event saves the edited
    /// name through MMUserNameChagned.
    /// </summary>
    public KeyboardInst MMPlayerNameKI;
    public Transform Hand;
    /// <summary>
    /// Stops for the tutorial hand, visited in list order starting at index 0.
    /// </summary>
    public List<Transform> TutoHandPos;

    [Header("Option / Settings Related")]
    public GameObject OptionGrpGo;
    public List<GameObject> OptionObjs;

    [Header("Store Related")]
    public GameObject StoreGrpGo;
    public List<GameObject> StoreObjs;

    [Header("Pause Menu Related")]
    public GameObject PauseGrpGo;
    public List<GameObject> PauseObjs;

    [Header("Gameover Related")]
    public GameObject GameOverGrpGo;
    public List<GameObject> GameOverObjs;
    public GameObject TapToRestart;
    public GameObject NewRecordGo;
    public KeyboardInst GOPlayerNameKI;

    [Header("Gameplay Related")]
    public GameObject GamePlayGrpGo;
    public List<GameObject> GamePlayObjs;

    [Space(50)]
    [Header("Free Content Related")]
    public GameObject FreeCoinGrpGo;
    public GameObject FBLogo;
    public GameObject FBBribeGrp;
    public TextMesh FBBribeTM;
    /// <summary>
    /// x is the logo's local y while a share bribe is shown, and y is its local y when there is
    /// none. TWLogoPos works the same way.
    /// </summary>
    public Vector2 FBLogoPos;

    [Space(5)]
    public GameObject TWLogo;
    public GameObject TWBribeGrp;
    public TextMesh TWBribeTM;
    public Vector2 TWLogoPos;

    [Space(5)]
    public TextMesh RVidBribeTM;

    public List<GameObject> FreeCoinObjs;

    [Header("Multiplayer Options")]
    [Space(50)]
    public GameObject MPOptionGrpGo;
    public List<GameObject> MPOptionObjs;

    [Header("Multiplayer Friend Selection")]
    public GameObject MPFriendGrpGo;
    public List<GameObject> MPFriendObjs;

    [Header("Multiplayer Bet Selection")]
    public GameObject MPBetGrpGo;
    public List<GameObject> MPBetObjs;

    [Header("Multiplayer Random Player Finding")]
    public GameObject MPRandomGrpGo;
    public List<GameObject> MPRandomObjs;

    [Header("Langauge Selection")]
    [Space(50)]
    public GameObject LanguaueGrpGo;
    public List<GameObject> LanguaueObjs;


    [Header("About Us")]
    public GameObject AboutUsGrpGo;
    public List<GameObject> AboutUsObjs;

    [Header("More Games")]
    public GameObject MoreGamesGrpGo;
    public List<GameObject> MoreGamesUsObjs;

    [Header("Local Leaderboard")]
    [Space(50)]
    public GameObject LocalLeaderGrpGo;
    public List<GameObject> LocalLeaderObjs;

    [Header("Local Achievemetns")]
    public GameObject LocalAchievementGrpGo;
    public List<GameObject> LocalAchievementObjs;

    [Header("Local Mission")]
    public GameObject LocalMissionGrpGo;
    public List<GameObject> LocalMissionObjs;

    [Space(50)]
    [Header("Control Selection")]
    public GameObject ControlSeleGrpGo;
    public List<GameObject> ControlSeleObjs;

    [Header("Level Selection")]
    public GameObject LevelSeleGrpGo;
    public List<GameObject> LevelSeleObjs;

    [Header("Character Selection")]
    public GameObject CharacterSeleGrpGo;
    public List<GameObject> CharacterSeleObjs;

    /// <summary>
    /// Target of the current GoBack, taken from the top of LastMenuStack.
    /// </summary>
    Menus tmpMenu = Menus.Splash;
    /// <summary>
    /// Prefix for coin labels. UpdateCoins sets it, and every later SetCoinOnDisplay call reuses
    /// it, including the one from OpenMainMenu.
    /// </summary>
    string plusSign = string.Empty;

    /// <summary>
    /// Built with bitwise OR, so Menus is used as a set of flags. Coin counts on these screens are
    /// shown without the plus prefix.
    /// </summary>
    Menus noPlusSignInMenu = Menus.Popup | Menus.Store | Menus.FreeCoin;

    bool isReturn;
    float cfSize;
    float lfSize;
    Vector2 tfSize;
    /// <summary>
    /// Entry-animation wait shared by the open coroutines and recomputed at the start of each one.
    /// </summary>
    float menuWait;
    Vector3 tmpPos;

    /// <summary>
    /// Registers for named notifications, then paints the sound labels from saved progress, so
    /// GUtility.Me.PProgress must already be loaded when this runs.
    /// </summary>
    void Awake()
    {
        MenuManager.Me = this;

        NotificationCentre.Me.AddObserver(this, "SoundChange");
        NotificationCentre.Me.AddObserver(this, "SFXChange");
        NotificationCentre.Me.AddObserver(this, "MusicChange");

        NotificationCentre.Me.AddObserver(this, "GoBack");
        NotificationCentre.Me.AddObserver(this, "OpenOptionMenu");
        NotificationCentre.Me.AddObserver(this, "OpenStoreMenu");
        NotificationCentre.Me.AddObserver(this, "OpenFreeCoinMenu");

        NotificationCentre.Me.AddObserver(this, "OpenMPOption");
        NotificationCentre.Me.AddObserver(this, "OpenMPFriendList");
        NotificationCentre.Me.AddObserver(this, "OpenMPBetScreen");
        NotificationCentre.Me.AddObserver(this, "OpenMPRandomFinding");

        NotificationCentre.Me.AddObserver(this, "OpenLanguageMenu");

        NotificationCentre.Me.AddObserver(this, "OpenAboutUs");
        NotificationCentre.Me.AddObserver(this, "OpenMoreGames");

        NotificationCentre.Me.AddObserver(this, "OpenLocalLeaderboard");
        NotificationCentre.Me.AddObserver(this, "OpenLocalAchievement");
        NotificationCentre.Me.AddObserver(this, "OpenLocalMission");

        NotificationCentre.Me.AddObserver(this, "OpenControlSelection");
        NotificationCentre.Me.AddObserver(this, "OpenLevelSelection");
        NotificationCentre.Me.AddObserver(this, "OpenCharacterSelection");

        NotificationCentre.Me.AddObserver(this, "LeftSwipe");
        NotificationCentre.Me.AddObserver(this, "RightSwipe");

        SetSFX();
        SetMusic();
    }

    // Use this for initialization
    void Start()
    {
        // Both refreshes start immediately: coins every second and score five times a second. Each
        // checks its own guards before touching any label.
        InvokeRepeating("UpdateCoins", 0f, 1f);
        InvokeRepeating("UpdateScore", 0f, 0.2f);
    }

    /// <summary>
    /// Subscribes the name handlers. OnDisable removes the same handlers, so repeated enable and
    /// disable cycles do not stack duplicate subscriptions.
    /// </summary>
    void OnEnable()
    {
        if (MMPlayerNameKI != null) {
            MMPlayerNameKI.KeyboardClose += MMUserNameChagned;
        }

        if (GOPlayerNameKI != null)
            GOPlayerNameKI.KeyboardClose += GOUserNameChagned;
    }

    void OnDisable()
    {
        if (MMPlayerNameKI != null) {
            MMPlayerNameKI.KeyboardClose -= MMUserNameChagned;
        }

        if (GOPlayerNameKI != null)
            GOPlayerNameKI.KeyboardClose -= GOUserNameChagned;
    }

    /// <summary>
    /// Refreshes coin labels only when no score is counting, the mode game has a mode object, the
    /// active menu is not Splash and the engine layer is not Wait, so labels hold still during
    /// screen transitions. While IsCoinCounting is true the prefix is still updated, but the number
    /// is not rewritten.
    /// </summary>
    public void UpdateCoins() {
        if (!GPLogic.Me.IsScoreCounting &&
            (!(GUtility.Me.IsModeBaseGame && GUtility.Me.PMode == null) &&
            (!Utility.Cointain(ActiveMenu, Menus.Splash) && !Utility.Cointain(GameEngine.CurrentLayer, Menus.Wait)))) {
            plusSign = string.Empty;
            // Example: in the Store, ActiveMenu matches noPlusSignInMenu, the prefix stays empty
            // and 250 coins show as 250; on the main menu they show as +250.
            if (!Utility.Cointain(noPlusSignInMenu, ActiveMenu)) {
                plusSign = "+";
            }
            if (!GPLogic.Me.IsCoinCounting)
                SetCoinOnDisplay(GUtility.Me.PProgress.Coins);
        }
    }

    /// <summary>
    /// Writes the same text to both label kinds. Sprite fonts need Commit to rebuild, and the
    /// borders are recalculated last because they measure the text just written.
    /// </summary>
    public void SetCoinOnDisplay(int coinToDisp)
    {
        CoinsTMs.ForEach(delegate (TextMesh txt)
        {
            txt.text = (plusSign) + coinToDisp;
        });

        CoinsSFs.ForEach(delegate (exSpriteFont txt)
        {
            txt.text = plusSign + coinToDisp;

            txt.Commit();
        });

        UpdateCoinBorders();
    }

    public void UpdateCoinBorders() {
        foreach (BorderAsText bat in CoinsBaT)
        {
            SetBoraderAsText(bat, BSizeCoin);
        }
    }

    /// <summary>
    /// Skips while a score count runs, while the mode game has no mode object, outside Gameplay
    /// status and during the tutorial. Otherwise the score comes from the mode object in mode games
    /// and from PProgress in all others.
    /// </summary>
    public void UpdateScore() {
        if (GPLogic.Me.IsScoreCounting ||
            (GUtility.Me.IsModeBaseGame && GUtility.Me.PMode == null)
            || !GUtility.Me.GameStatus.Equals(GamePlayState.Gameplay) || GPLogic.Me.isTutorialStarted)
        {
            return;
        }

        if (GUtility.Me.IsModeBaseGame)
        {
            SetScoreOnDisplay(GUtility.Me.PMode.Score);
        }
        else
        {
            SetScoreOnDisplay(GUtility.Me.PProgress.Score);
        }
    }

    /// <summary>
    /// Working value for the best score, overwritten on each SetScoreOnDisplay call.
    /// </summary>
    int bstscor;
    int show;
    /// <summary>
    /// The best-score label shows the larger of the stored best and the score passed in, so a new
    /// record appears live, while the stored best is left unchanged. Example: stored best 1200 and
    /// score 1500 show 1,500 on both labels. Null label entries are skipped.
    /// </summary>
    public void SetScoreOnDisplay(int scoreToDisp)
    {
        if (GUtility.Me.IsModeBaseGame)
        {
            bstscor = GUtility.Me.PMode.BestScore;
        }
        else
            bstscor = GUtility.Me.PProgress.BestScore;

        if (bstscor < scoreToDisp)
        {
            bstscor = scoreToDisp;
        }

        ScoreTMs.ForEach(delegate (TextMesh txt)
        {
            if (txt != null)
            {
                // n0 formats a whole number with the current culture's group separators.
                txt.text = scoreToDisp.ToString("n0");
            }
        });
        ScoreSFs.ForEach(delegate (exSpriteFont txt)
        {
            if (txt != null)
            {
                txt.text = scoreToDisp.ToString("n0");
                txt.Commit();
            }
        });

        BestScoreTMs.ForEach(delegate (TextMesh txt)
        {
            if (txt != null)
            {
                txt.text = string.Format(GUtility.BEST_SCORE_FMT, bstscor.ToString("n0"));
            }
        });
        BestScoreSFs.ForEach(delegate (exSpriteFont txt)
        {
            if (txt != null)
            {
                txt.text = string.Format(GUtility.BEST_SCORE_FMT, bstscor.ToString("n0"));
                txt.Commit();
            }
        });

        UpdateScoreBorders();
    }

    /// <summary>
    /// Resizes the score and best-score borders, each with its own size setting. It runs after
    /// every score write.
    /// </summary>
    public void UpdateScoreBorders()
    {
        foreach (BorderAsText bat in ScoreBaT)
        {
            SetBoraderAsText(bat, BSizeScore);
        }

        foreach (BorderAsText bat in BestScoreBaT)
        {
            SetBoraderAsText(bat, BSizeBestScore);
        }
    }

    /// <summary>
    /// Sizes a border to fit its label and places the icon beside it. Width comes from the TextMesh
    /// when one is set, otherwise from the sprite font. With neither set, both the width and the
    /// text x stay 0.
    /// </summary>
    void SetBoraderAsText(BorderAsText bat, Vector2 sizeInfo) {
        float width = 0;

        float width2 = 0;
        float iconDist = 0;
        float alignDist = 0;

        if (bat.Text)
        {
            width = GameEngine.GetTextMeshWidth(bat.Text);
            iconDist = bat.Text.transform.localPosition.x;
        }
        else if (bat.SpriteFont)
        {
            width = bat.SpriteFont.boundingRect.width;
            iconDist = bat.SpriteFont.transform.localPosition.x;
        }

        // The border is sized in units 100 times the text measurement. Example: text width 0.8 and
        // sizeInfo (20, 120) give 80 + 20 = 100, which is raised to the minimum of 120.
        width2 = (width * 100);
        width2 += sizeInfo.x;

        if (width2 < sizeInfo.y)
        {
            width2 = sizeInfo.y;
        }

        bat.Border.width = width2;
        bat.Border.Commit();

        // The icon offset uses the raw text width: half of it for centred text, and all of it for
        // left- or right-aligned text.
        switch (bat.Align)
        {
            case TextAlignment.Center:
                alignDist = (width / 2f);
                break;
            case TextAlignment.Left:
            case TextAlignment.Right:
                alignDist = (width);
                break;
        }

        // Example: text at x 0 with width 0.8, centred, and the icon on the right with IconDist
        // 0.1 puts the icon at x 0.5. Any other side value leaves the icon at the text's x.
        switch (bat.Side) {
            case IconShowSide.Left: iconDist = iconDist - alignDist - bat.IconDist;break;
            case IconShowSide.Right: iconDist = iconDist + alignDist + bat.IconDist;break;
        }

        // Only x changes, so the icon keeps its y and z.
        Vector3 localPos = bat.Icon.transform.localPosition;
        localPos.x = iconDist;
        bat.Icon.transform.localPosition = localPos;
    }

    /// <summary>
    /// Flips each flag on its own rather than setting both to one value. With SFX on and music off,
    /// the result is SFX off and music on.
    /// </summary>
    public void SoundChange(ButtonEventArgs args) {
        GUtility.Me.PProgress.IsSFX = !GUtility.Me.PProgress.IsSFX;
        GUtility.Me.PProgress.IsMusic = !GUtility.Me.PProgress.IsMusic;

        SetSFX();
        SetMusic();
        SetSound();
    }

    public void SFXChange(ButtonEventArgs args)
    {
        GUtility.Me.PProgress.IsSFX = !GUtility.Me.PProgress.IsSFX;
        SetSFX();
    }

    public void MusicChange(ButtonEventArgs args)
    {
        GUtility.Me.PProgress.IsMusic = !GUtility.Me.PProgress.IsMusic;
        SetMusic();
    }

    /// <summary>
    /// Marks the shared sound buttons selected when SFX is off. The music flag is not consulted
    /// here.
    /// </summary>
    void SetSound()
    {
        if (SoundButtons != null)
            SoundButtons.ForEach(delegate (Button sb) {
                sb.SetSelcted(GUtility.Me.PProgress.IsSFX ? false : true);
            });
    }

    /// <summary>
    /// Shows On or Off and marks the SFX buttons selected when effects are off, skipping null
    /// entries. SetMusic does the same for the music flag.
    /// </summary>
    public void SetSFX()
    {
        SFXOnOff.ForEach(delegate (TextMesh sb)
        {
            if (sb != null)
            {
                sb.text = GUtility.Me.PProgress.IsSFX ? "On" : "Off";
            }
        });

        SFXButton.ForEach(delegate (Button sb)
        {
            if (sb != null)
            {
                sb.SetSelcted(GUtility.Me.PProgress.IsSFX ? false : true);
            }
        });
    }

    public void SetMusic()
    {
        MusicOnOff.ForEach(delegate (TextMesh sb)
        {
            if (sb != null)
            {
                sb.text = GUtility.Me.PProgress.IsMusic ? "On" : "Off";
            }
        });

        MusicButton.ForEach(delegate (Button sb)
        {
            if (sb != null)
            {
                sb.SetSelcted(GUtility.Me.PProgress.IsMusic ? false : true);
            }
        });
    }

    /// <summary>
    /// Entry point of the menu flow; it runs OpenMainMenu as a coroutine on this component.
    /// </summary>
    public void StartMenuSystem() {
        StartCoroutine(OpenMainMenu());
    }

    /// <summary>
    /// Pushes the active menu to the top of LastMenuStack unless m is already in it. The value
    /// pushed is always ActiveMenu, not m. The callers here pass ActiveMenu, so with those calls a
    /// screen already in the history is not stacked again.
    /// </summary>
    public void SetLastStack(Menus m) {
        if (!LastMenuStack.Contains(m)) {
            LastMenuStack.Insert(0, ActiveMenu);
        }
    }

    /// <summary>
    /// Hides whatever ActiveMenu names and waits for its hide coroutine. A popup is hidden without
    /// waiting, and the cases with no hide coroutine do nothing. ActiveMenu is not reset here, so
    /// the next open coroutine's SetLastStack still sees the closed screen.
    /// </summary>
    public IEnumerator CloseCurMenu() {
        switch (ActiveMenu)
        {
            case Menus.Splash: yield return StartCoroutine(HideSplash()); break;
            case Menus.Popup: PopupManager.Me.HidePopup(); break;
            case Menus.MainMenu: yield return StartCoroutine(HideMainMenu()); break;
            case Menus.Option: yield return StartCoroutine(HideOptionMenu()); break;
            case Menus.Store: yield return StartCoroutine(HideStoreMenu()); break;
            case Menus.Gameplay: yield return StartCoroutine(HideGameplayMenu()); break;
            case Menus.Pause: yield return StartCoroutine(HidePauseMenu()); break;
            case Menus.GameOver: yield return StartCoroutine(HideGameOverMenu()); break;
            case Menus.FreeCoin: yield return StartCoroutine(HideFreeCoinMenu()); break;
            case Menus.MPOption: yield return StartCoroutine(HideMPOption()); break;
            case Menus.MPFriendList: break;
            case Menus.MPBetScreen: break;
            case Menus.MPRandomFind: break;
            case Menus.Language: break;
            case Menus.AboutUs:break;
            case Menus.MoreGames: break;
            case Menus.Leaderbard: break;
            case Menus.Achievements: break;
            case Menus.Missions: break;
            case Menus.ControlSelection: break;
            case Menus.LevelSelection: break;
            case Menus.CharacterSelection: break;
        }
    }

    /// <summary>
    /// Back navigation closes whatever is active first and then reopens the screen at index 0 of
    /// LastMenuStack. Index 0 is the top of the stack because SetLastStack inserts at the front.
    /// The reopened screen pushes the closed one, which is taken out again, so a second back
    /// goes further back. With an empty stack the current menu is closed and nothing is opened.
    /// </summary>
    public IEnumerator GoBack() {
        // Captured before anything is reopened, because the reopened screen replaces ActiveMenu
        // and pushes this value back onto the stack.
        Menus closedMenu = ActiveMenu;
        yield return StartCoroutine(CloseCurMenu());
        if (LastMenuStack.Count > 0) {
            tmpMenu = LastMenuStack[0];
            LastMenuStack.RemoveAt(0);

            switch (tmpMenu)
            {
                case Menus.MainMenu: yield return StartCoroutine(OpenMainMenu()); break;
                case Menus.Option: yield return StartCoroutine(OpenOptionMenu()); break;
                case Menus.Store: yield return StartCoroutine(OpenStoreMenu()); break;
                case Menus.Gameplay: yield return StartCoroutine(OpenGameplayMenu()); break;
                case Menus.Pause: yield return StartCoroutine(OpenPauseMenu()); break;
                case Menus.GameOver: yield return StartCoroutine(OpenGameOverMenu()); break;
                case Menus.FreeCoin: yield return StartCoroutine(OpenFreeCoinMenu()); break;
                case Menus.MPOption: yield return StartCoroutine(OpenMPOption()); break;
                case Menus.MPFriendList: break;
                case Menus.MPBetScreen: break;
                case Menus.MPRandomFind: break;
                case Menus.Language: break;
                case Menus.AboutUs: break;
                case Menus.MoreGames: break;
                case Menus.Leaderbard: break;
                case Menus.Achievements: break;
                case Menus.Missions: break;
                case Menus.ControlSelection: break;
                case Menus.LevelSelection: break;
                case Menus.CharacterSelection: break;
            }
            LastMenuStack.Remove(closedMenu);
        }
    }

    #region SCREENS METHODS
    /// <summary>
    /// Starts the splash fade, waits one second for it, then deactivates the group.
    /// </summary>
    public IEnumerator HideSplash()
    {
        GUtility.Me.Fade(SpalshGrpGo, 0f, 1f);

        yield return StartCoroutine(GameEngine.Wait(1));

        SpalshGrpGo.SetActive(false);
    }

    /// <summary>
    /// The main menu is the root of the history: the stack is cleared once the entry animation
    /// finishes. Until then the layer stays Wait, which also holds back UpdateCoins.
    /// </summary>
    public IEnumerator OpenMainMenu()
    {
        yield return StartCoroutine(CloseCurMenu());

        GameEngine.CurrentLayer = Menus.Wait;

        MainMenuGrpGo.SetActive(true);

        SetCoinOnDisplay(GUtility.Me.PProgress.Coins);
        SetSound();

        ShowMenuBannerAds();

        if (MMPlayerNameKI != null)
        {
            MMPlayerNameKI.SetValue(GUtility.Me.PProgress.PlayerName);
        }

        // Example: 6 animated objects wait 0.5 + 6 × 0.05 = 0.8 seconds before the screen is
        // recorded as active. The other open coroutines use the same formula unless noted.
        menuWait = 0.5f + MainMenuObjs.Count * 0.05f;
        StartCoroutine(GUtility.Me.PunchInObjects(MainMenuObjs));

        yield return StartCoroutine(GameEngine.Wait(menuWait));

        LastMenuStack.Clear();
        ActiveMenu = Menus.MainMenu;

        GameEngine.CurrentLayer = Menus.MainMenu;
        GUtility.Me.OnScreenChange("MainMenu", "Open");
        GUtility.Me.GameStatus = GamePlayState.MainMenu;
        // Restores the menu sleep timeout that OpenGameplayMenu disables.
        Screen.sleepTimeout = GUtility.Me.ScreenTimeOutForMenu;
    }

    /// <summary>
    /// Stops the hand tutorial, which also saves progress, before the objects punch out.
    /// </summary>
    public IEnumerator HideMainMenu()
    {
        GameEngine.CurrentLayer = Menus.Wait;

        StopMenuTutorial();

        // The punch-out runs as its own coroutine, and only 0.2 seconds are awaited before the
        // group is deactivated. The other hide coroutines follow the same timing.
        StartCoroutine(GUtility.Me.PunchOutObjects(MainMenuObjs));
        yield return StartCoroutine(GameEngine.Wait(0.2f));
        GUtility.Me.OnScreenChange("MainMenu", "Hide");

        MainMenuGrpGo.SetActive(false);
    }

    /// <summary>
    /// Does not close the current screen, so the options appear over it, and the previous screen is
    /// pushed to the history for GoBack.
    /// </summary>
    public IEnumerator OpenOptionMenu()
    {
        GameEngine.CurrentLayer = Menus.Wait;
        // Refreshes the shared sound buttons and the SFX labels; the music labels are not
        // refreshed here.
        SetSound();
        SetSFX();
        OptionGrpGo.SetActive(true);

        menuWait = 0.5f + OptionObjs.Count * 0.05f;
        StartCoroutine(GUtility.Me.PunchInObjects(OptionObjs));
        yield return StartCoroutine(GameEngine.Wait(menuWait));

        SetLastStack(ActiveMenu);

        ActiveMenu = Menus.Option;
        GameEngine.CurrentLayer = Menus.Option;
        GUtility.Me.OnScreenChange("Option", "Open");
        ShowMenuBannerAds();

        Debug.Log(GameEngine.CurrentLayer);
    }

    public IEnumerator HideOptionMenu()
    {
        GameEngine.CurrentLayer = Menus.Wait;

        StartCoroutine(GUtility.Me.PunchOutObjects(OptionObjs));
        yield return StartCoroutine(GameEngine.Wait(0.2f));
        GUtility.Me.OnScreenChange("Option", "Hide");

        OptionGrpGo.SetActive(false);
    }

    /// <summary>
    /// Closes the current screen first and refreshes the in-app purchase info before the store
    /// becomes visible.
    /// </summary>
    public IEnumerator OpenStoreMenu()
    {
        yield return StartCoroutine(CloseCurMenu());

        GameEngine.CurrentLayer = Menus.Wait;
        InAppManager.Me.SetInAppInfos();

        ShowMenuBannerAds();

        StoreGrpGo.SetActive(true);

        menuWait = 0.5f + StoreObjs.Count * 0.05f;
        StartCoroutine(GUtility.Me.PunchInObjects(StoreObjs));
        yield return StartCoroutine(GameEngine.Wait(menuWait));

        SetLastStack(ActiveMenu);

        ActiveMenu = Menus.Store;
        GameEngine.CurrentLayer = Menus.Store;
        GUtility.Me.OnScreenChange("Store", "Open");
    }

    public IEnumerator HideStoreMenu()
    {
        GameEngine.CurrentLayer = Menus.Wait;

        StartCoroutine(GUtility.Me.PunchOutObjects(StoreObjs));
        yield return StartCoroutine(GameEngine.Wait(0.2f));
        GUtility.Me.OnScreenChange("Store", "Hide");

        StoreGrpGo.SetActive(false);
    }

    /// <summary>
    /// Bribe labels and logo positions are set before the group is activated, so the screen appears
    /// already filled.
    /// </summary>
    public IEnumerator OpenFreeCoinMenu()
    {
        yield return StartCoroutine(CloseCurMenu());
        GameEngine.CurrentLayer = Menus.Wait;

        ShowMenuBannerAds();
        UpdateFBBribe();
        UpdateTWBribe();
        UpdateVideoBribe();

        FreeCoinGrpGo.SetActive(true);

        menuWait = 0.5f + FreeCoinObjs.Count * 0.05f;
        StartCoroutine(GUtility.Me.PunchInObjects(FreeCoinObjs));
        yield return StartCoroutine(GameEngine.Wait(menuWait));

        SetLastStack(ActiveMenu);

        ActiveMenu = Menus.FreeCoin;
        GameEngine.CurrentLayer = Menus.FreeCoin;
        GUtility.Me.OnScreenChange("FreeCoin", "Open");
    }


    public IEnumerator HideFreeCoinMenu()
    {
        GameEngine.CurrentLayer = Menus.Wait;

        StartCoroutine(GUtility.Me.PunchOutObjects(FreeCoinObjs));
        yield return StartCoroutine(GameEngine.Wait(0.2f));
        GUtility.Me.OnScreenChange("FreeCoin", "Hide");

        FreeCoinGrpGo.SetActive(false);
    }

    /// <summary>
    /// Gameplay clears the history like the main menu does, so nothing lies below it, and a back
    /// from pause returns here.
    /// </summary>
    public IEnumerator OpenGameplayMenu()
    {
        yield return StartCoroutine(CloseCurMenu());

        GameEngine.CurrentLayer = Menus.Wait;

        // -1 is Unity's SleepTimeout.NeverSleep, so the screen stays awake during play until
        // HideGameplayMenu restores the menu timeout.
        Screen.sleepTimeout = -1;

        ShowGameplayBannerAds();

        GamePlayGrpGo.SetActive(true);
        yield return new WaitForEndOfFrame();

        if (GUtility.Me.IsModeBaseGame)
        {
            SetScoreOnDisplay(GUtility.Me.PMode.Score);
        }
        else
        {
            SetScoreOnDisplay(GUtility.Me.PProgress.Score);
        }

        menuWait = 0.5f + GamePlayObjs.Count * 0.05f;
        StartCoroutine(GUtility.Me.PunchInObjects(GamePlayObjs));
        yield return StartCoroutine(GameEngine.Wait(menuWait));

        LastMenuStack.Clear();

        ActiveMenu = Menus.Gameplay;
        GameEngine.CurrentLayer = Menus.Gameplay;
        GUtility.Me.OnScreenChange("Gameplay", "Open");
    }

    public IEnumerator HideGameplayMenu()
    {
        GameEngine.CurrentLayer = Menus.Wait;

        StartCoroutine(GUtility.Me.PunchOutObjects(GamePlayObjs));
        yield return StartCoroutine(GameEngine.Wait(0.2f));
        GUtility.Me.OnScreenChange("Gameplay", "Hide");

        GamePlayGrpGo.SetActive(false);

        yield return StartCoroutine(GameEngine.Wait(0));

        Screen.sleepTimeout = GUtility.Me.ScreenTimeOutForMenu;
    }

    /// <summary>
    /// Game over opens over the current screen without closing it.
    /// </summary>
    public IEnumerator OpenGameOverMenu()
    {
        GameEngine.CurrentLayer = Menus.Wait;

        GameOverGrpGo.SetActive(true);

        if (GOPlayerNameKI != null) {
            GOPlayerNameKI.SetValue(GUtility.Me.PProgress.PlayerName);
        }

        SetSound();

        ShowMenuBannerAds();

        // Unlike the other screens, this wait has no base time and is capped. Example: 12 objects
        // give 0.6, which is clamped to 0.5.
        menuWait = GameOverObjs.Count * 0.05f;
        menuWait = Mathf.Clamp(menuWait, 0, 0.5f);
        StartCoroutine(GUtility.Me.PunchInObjects(GameOverObjs));
        yield return StartCoroutine(GameEngine.Wait(menuWait));

        // The history is reset to just MainMenu, so a back from game over leads to the main menu.
        LastMenuStack.Clear();
        LastMenuStack.Insert(0, Menus.MainMenu);
        ActiveMenu = Menus.GameOver;

        GameEngine.CurrentLayer = Menus.GameOver;
        GUtility.Me.OnScreenChange("Game Over", "Open");

        GUtility.Me.GameStatus = GamePlayState.Gameover;

        #region Tap To Restart
        // The scale is reset before the ping-pong starts, so each opening pulses between 1 and
        // 1.1. HideGameOverMenu stops this tween.
        TapToRestart.transform.localScale = Vector3.one;
        iTween.ScaleTo(TapToRestart, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 2f, "isLocal", true, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        #endregion
    }

    public IEnumerator HideGameOverMenu()
    {
        GameEngine.CurrentLayer = Menus.Wait;

        iTween.Stop(TapToRestart, true);

        StartCoroutine(GUtility.Me.PunchOutObjects(GameOverObjs));
        yield return StartCoroutine(GameEngine.Wait(0.2f));
        GUtility.Me.OnScreenChange("Game Over", "Hide");

        GameOverGrpGo.SetActive(false);
    }

    /// <summary>
    /// Opens over the current screen without closing it, then pushes that screen so GoBack reopens
    /// it.
    /// </summary>
    public IEnumerator OpenPauseMenu()
    {
        GameEngine.CurrentLayer = Menus.Wait;

        ShowMenuBannerAds();

        PauseGrpGo.SetActive(true);

        menuWait = 0.5f + PauseObjs.Count * 0.05f;
        StartCoroutine(GUtility.Me.PunchInObjects(PauseObjs));
        yield return StartCoroutine(GameEngine.Wait(menuWait));

        SetLastStack(ActiveMenu);

        ActiveMenu = Menus.Pause;
        GUtility.Me.OnScreenChange("Pause", "Open");

        GameEngine.CurrentLayer = Menus.Pause;
        GUtility.Me.GameStatus = GamePlayState.Pause;
    }

    public IEnumerator HidePauseMenu()
    {
        GameEngine.CurrentLayer = Menus.Wait;

        StartCoroutine(GUtility.Me.PunchOutObjects(PauseObjs));
        yield return StartCoroutine(GameEngine.Wait(0.2f));
        GUtility.Me.OnScreenChange("Pause", "Hide");

        PauseGrpGo.SetActive(false);
    }

    /// <summary>
    /// Walks the hand through every TutoHandPos entry. At each one it pulses between 0.8 and 1 for
    /// 1.5 seconds, settles at 1, then moves for 0.5 seconds to the next. At the end it shrinks to
    /// zero and stops itself 0.1 seconds later. The tweens ignore time scale, and TutoHandPos needs
    /// at least one entry.
    /// </summary>
    public IEnumerator StartMenuTutorial()
    {
        // Cancels a stop still pending from an earlier run, so it cannot hide the hand during this
        // one.
        CancelInvoke("StopMenuTutorial");
        Hand.gameObject.SetActive(true);
        // The -2 on z applies only to this first placement; later moves set only x and y.
        Hand.parent.position = TutoHandPos[0].position + new Vector3(0, 0, -2);
        iTween.Stop(Hand.gameObject);
        iTween.ScaleTo(Hand.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "islocal", true, "ignoretimescale", true, "easeType", iTween.EaseType.linear));
        yield return StartCoroutine(GameEngine.Wait(0.1f));
        for (int i = 0; i < TutoHandPos.Count; i++)
        {
            iTween.Stop(Hand.gameObject);
            iTween.ScaleTo(Hand.gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.5f, "islocal", true, "ignoretimescale", true, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
            yield return StartCoroutine(GameEngine.Wait(1.5f));
            iTween.Stop(Hand.gameObject);
            iTween.ScaleTo(Hand.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "islocal", true, "ignoretimescale", true, "easeType", iTween.EaseType.linear));
            yield return StartCoroutine(GameEngine.Wait(0.1f));
            iTween.Stop(Hand.gameObject);

            if (i + 1 < TutoHandPos.Count)
            {
                iTween.MoveTo(Hand.gameObject, iTween.Hash("x", TutoHandPos[i + 1].position.x, "y", TutoHandPos[i + 1].position.y, "time", 0.5f, "islocal", true, "ignoretimescale", true, "easeType", iTween.EaseType.linear));
                yield return StartCoroutine(GameEngine.Wait(0.5f));
            }

        }

        iTween.ScaleTo(Hand.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "islocal", true, "ignoretimescale", true, "easeType", iTween.EaseType.linear));
        yield return StartCoroutine(GameEngine.Wait(0.1f));
        Invoke("StopMenuTutorial", 0.1f);
    }

    /// <summary>
    /// Stops the tween, hides the hand and saves progress. HideMainMenu calls it, and so does the
    /// delayed Invoke at the end of the tutorial.
    /// </summary>
    public void StopMenuTutorial()
    {
        StopCoroutine("StartMenuTutorial");
        iTween.Stop(Hand.gameObject);
        Hand.gameObject.SetActive(false);
        GUtility.Me.SavePProgres();
    }

    /// <summary>
    /// Same pattern as the store: closes the current screen first, then pushes it for GoBack once
    /// the entry animation ends.
    /// </summary>
    public IEnumerator OpenMPOption()
    {
        yield return StartCoroutine(CloseCurMenu());

        GameEngine.CurrentLayer = Menus.Wait;

        ShowMenuBannerAds();

        MPOptionGrpGo.SetActive(true);

        menuWait = 0.5f + MPOptionObjs.Count * 0.05f;
        StartCoroutine(GUtility.Me.PunchInObjects(MPOptionObjs));
        yield return StartCoroutine(GameEngine.Wait(menuWait));

        SetLastStack(ActiveMenu);

        ActiveMenu = Menus.MPOption;
        GameEngine.CurrentLayer = Menus.MPOption;
        GUtility.Me.OnScreenChange("MPOption", "Open");
    }

    public IEnumerator HideMPOption()
    {
        GameEngine.CurrentLayer = Menus.Wait;

        StartCoroutine(GUtility.Me.PunchOutObjects(MPOptionObjs));
        yield return StartCoroutine(GameEngine.Wait(0.2f));
        GUtility.Me.OnScreenChange("MPOption", "Hide");

        MPOptionGrpGo.SetActive(false);
    }

    public IEnumerator OpenMPFriendList()
    {
        yield return StartCoroutine(CloseCurMenu());
    }

    public IEnumerator HideMPFriendList()
    {
        yield return StartCoroutine(GameEngine.Wait(0.2f));
    }

    public IEnumerator OpenMPBetScreen()
    {
        yield return StartCoroutine(CloseCurMenu());
    }

    public IEnumerator HideMPBetScreen()
    {
        yield return StartCoroutine(GameEngine.Wait(0.2f));
    }

    public IEnumerator OpenMPRandomFinding()
    {
        yield return StartCoroutine(CloseCurMenu());
    }

    public IEnumerator HideMPRandomFinding()
    {
        yield return StartCoroutine(GameEngine.Wait(0.2f));
    }

    public IEnumerator OpenLanguageMenu()
    {
        yield return StartCoroutine(CloseCurMenu());
    }

    public IEnumerator HideLanguageMenu()
    {
        yield return StartCoroutine(GameEngine.Wait(0.2f));
    }

    public IEnumerator OpenAboutUs()
    {
        yield return StartCoroutine(CloseCurMenu());
    }

    public IEnumerator HideAboutUs()
    {
        yield return StartCoroutine(GameEngine.Wait(0.2f));
    }

    public IEnumerator OpenMoreGames()
    {
        yield return StartCoroutine(CloseCurMenu());
    }

    public IEnumerator HideMoreGames()
    {
        yield return StartCoroutine(GameEngine.Wait(0.2f));
    }

    public IEnumerator OpenLocalLeaderboard()
    {
        yield return StartCoroutine(CloseCurMenu());
    }

    public IEnumerator HideLocalLeaderboard()
    {
        yield return StartCoroutine(GameEngine.Wait(0.2f));
    }

    public IEnumerator OpenLocalAchievement()
    {
        yield return StartCoroutine(CloseCurMenu());
    }

    public IEnumerator HideLocalAchievement()
    {
        yield return StartCoroutine(GameEngine.Wait(0.2f));
    }

    public IEnumerator OpenLocalMission()
    {
        yield return StartCoroutine(CloseCurMenu());
    }

    public IEnumerator HideLocalMission()
    {
        yield return StartCoroutine(GameEngine.Wait(0.2f));
    }

    public IEnumerator OpenControlSelection()
    {
        yield return StartCoroutine(CloseCurMenu());
    }

    public IEnumerator HideControlSelection()
    {
        yield return StartCoroutine(GameEngine.Wait(0.2f));
    }

    public IEnumerator OpenLevelSelection()
    {
        yield return StartCoroutine(CloseCurMenu());
    }

    public IEnumerator HideLevelSelection()
    {
        yield return StartCoroutine(GameEngine.Wait(0.2f));
    }

    public IEnumerator OpenCharacterSelection()
    {
        yield return StartCoroutine(CloseCurMenu());
    }

    public IEnumerator HideCharacterSelection()
    {
        yield return StartCoroutine(GameEngine.Wait(0.2f));
    }
    #endregion

    #region SOCIAL AND BRIBE UPDATES
    /// <summary>
    /// Hides the bribe and puts the logo at TWLogoPos.y. A positive TWShareCoin shows the bribe as
    /// text such as +50 and moves the logo to TWLogoPos.x.
    /// </summary>
    void UpdateTWBribe() {
        TWBribeGrp.SetActive(false);
        tmpPos = TWLogo.transform.localPosition;
        TWBribeTM.text = string.Empty;

        tmpPos.y = TWLogoPos.y;
        if (GUtility.Me.TWShareCoin > 0)
        {
            TWBribeGrp.SetActive(true);
            TWBribeTM.text = "+"+GUtility.Me.TWShareCoin;
            tmpPos.y = TWLogoPos.x;
        }

        TWLogo.transform.localPosition = tmpPos;
    }
    /// <summary>
    /// Same as UpdateTWBribe for the other share button, driven by FBShareCoin and FBLogoPos.
    /// </summary>
    void UpdateFBBribe() {
        FBBribeGrp.SetActive(false);
        tmpPos = FBLogo.transform.localPosition;
        FBBribeTM.text = string.Empty;

        tmpPos.y = FBLogoPos.y;
        if (GUtility.Me.FBShareCoin > 0)
        {
            FBBribeGrp.SetActive(true);
            FBBribeTM.text = "+" + GUtility.Me.FBShareCoin;
            tmpPos.y = FBLogoPos.x;
        }

        FBLogo.transform.localPosition = tmpPos;
    }

    /// <summary>
    /// The reward text stays empty unless VideoReward is positive, in which case it reads like +20.
    /// </summary>
    void UpdateVideoBribe() {
        RVidBribeTM.text = string.Empty;

        if (GUtility.Me.VideoReward > 0) {
            RVidBribeTM.text = "+" + GUtility.Me.VideoReward;
        }
    }
    #endregion

    #region ADS POSITIONINIG
    /// <summary>
    /// Moves each configured bar to BarPos.x while a banner is on screen and to BarPos.y otherwise.
    /// Entries without a bar group are skipped.
    /// </summary>
    public void AdJustTopBottomBarForBannerAds() {
        MyDebug.Log("AdJustTopBottomBarForBannerAds called");
        foreach (TBBarBannerAdsSetting tbbabas in TBBarsPosition4BannerAd)
        {
            if (tbbabas.BarGrp == null)
                continue;

            Vector3 tbsPos = tbbabas.BarGrp.transform.localPosition;

            tbsPos.y = AdsMCG.Me.IsBannerAdOnScreen ? tbbabas.BarPos.x : tbbabas.BarPos.y;

            tbbabas.BarGrp.transform.localPosition = tbsPos;
        }
    }

    /// <summary>
    /// Hides the banner if banners or menu banners are turned off. Otherwise it shows one at the
    /// top when none is on screen. The bars are repositioned in every case.
    /// </summary>
    public void ShowMenuBannerAds() {
        if (!GUtility.Me.IsBannerAd || !GUtility.Me.IsBannerAdDuringMenus)
        {
            AdsMCG.Me.HideBannerAds();
        }
        else if (!AdsMCG.Me.IsBannerAdOnScreen)
        {
            if (GUtility.Me.IsBannerAd && GUtility.Me.IsBannerAdDuringMenus)
            {
                AdsMCG.Me.ShowBannerAds(GoogleMobileAds.Api.AdPosition.Top);
            }
        }

        AdJustTopBottomBarForBannerAds();
    }

    /// <summary>
    /// Same as ShowMenuBannerAds but gated by the gameplay banner setting instead of the menu one.
    /// </summary>
    public void ShowGameplayBannerAds()
    {
        if (!GUtility.Me.IsBannerAdDurinGamePlay || !GUtility.Me.IsBannerAd)
        {
            AdsMCG.Me.HideBannerAds();
        }
        else if (!AdsMCG.Me.IsBannerAdOnScreen)
        {
            if (GUtility.Me.IsBannerAd && GUtility.Me.IsBannerAdDurinGamePlay)
            {
                AdsMCG.Me.ShowBannerAds(GoogleMobileAds.Api.AdPosition.Top);
            }
        }

        AdJustTopBottomBarForBannerAds();
    }
    #endregion

    #region USERNAME
    /// <summary>
    /// The keyboard-close handlers read the widget's current value. UserNameChagned saves only when
    /// the name differs, so closing without edits writes nothing.
    /// </summary>
    void GOUserNameChagned()
    {
        UserNameChagned(GOPlayerNameKI.Value);
    }

    void MMUserNameChagned() {
        UserNameChagned(MMPlayerNameKI.Value);
    }

    void UserNameChagned(string newName)
    {
        // PlayerName must be non-null for this comparison.
        if (!GUtility.Me.PProgress.PlayerName.Equals(newName))
        {
            GUtility.Me.PProgress.PlayerName = newName;
            GUtility.Me.SavePProgres();
        }
    }
    #endregion
}
