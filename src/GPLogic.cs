/*
 * Runs one session of a number-merging board game in a Unity scene: it starts, restarts, pauses,
 * resumes and ends games, and handles each tap or long press on a node. A tap collects the
 * connected nodes of equal score and doubles the score once per extra node. It then fires a chain
 * of commands that merge, refill and save the board and check whether any move is left. The board
 * lives in two linked structures, the nodes array and the Grid's cells, which UpdateNodeData and
 * RemoveNode keep in step. Its scores are stored in the player's mode progress as a comma string
 * that also feeds a bounded undo list. Paid remove and swap powers, a scripted tutorial, hint
 * help, popup and purchase callbacks, camera zoom and touch-zone layout all share this state, and
 * ReStartGame must build the grid before any tap or game-over check reads nodes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using IxlaVel.Gaming.Engine;
using Engine = IxlaVel.Gaming.Engine;
using Debug = UnityEngine.Debug;

public class GPLogic : Singleton<GPLogic> {

    #region Common Fields

    /// <summary>
    /// Help visuals for gameplay; HideTutorial tweens GPHelpParent to zero scale and then
    /// deactivates it.
    /// </summary>
    [Header("Common Fields")]
    public GameObject GPHelpParent;
    public SpriteRenderer HelpBG;
    public TextMesh HelpTextTM;
    public Renderer HelpTextRend;
    public Transform GPHelpHandPos;

    [Space(10f)]
    public Transform GPCamTr; // This is transform of camera
    [HideInInspector]
    public Camera DummyBGCam;
    /// <summary>
    /// Replaced in Awake by the Camera found on GPCamTr, so whatever is assigned here in the
    /// inspector does not survive.
    /// </summary>
    public Camera GPCam;
    public Camera HUDCam;
    /// <summary>
    /// Enabled only when the mini-map flag is set: turned on at restart and resume, turned off at
    /// pause and game over.
    /// </summary>
    public Camera MapCam;
    public Camera PopupCam;

    /// <summary>
    /// Each entry gets ShakeBoth(0.2f, 0.5f) at the start of the game-over sequence, before the
    /// two-second wait.
    /// </summary>
    public List<ShakeObject> ShakeObjects;

    [Space(10f)]
    public Light Sun;

    public ParticleSystem GPParticle;
    public ParticleSystem SnowParticle;

    public GameObject CloudParents;

    [HideInInspector]
    public bool IsScoreCounting = false;
    [HideInInspector]
    public bool IsCoinCounting = false;

    /// <summary>
    /// Game overs since this component was created; it is not written to progress, so the ad and
    /// review intervals in MyGameOver count only within one run.
    /// </summary>
    private int gameOverCount = 0;

    [Space(10f)]
    public AudioClip GameOverClip;
    public AudioClip BestScoreClip;
    public AudioClip NodeJoinClip;
    public AudioClip NoMatchClip;
    public AudioClip NodeSwapClip;
    public AudioClip NodeRemoveClip;
    public AudioClip BonusScoreClip;

    /// <summary>
    /// Recomputed each Update: true when the pointer lies inside any ExcludeButtons touch zone for
    /// that frame.
    /// </summary>
    private bool isIgnoreClick = false;
    private int touchCount = 0;
    private float axisX;
    /// <summary>
    /// Half the screen width, recomputed every frame the input scan runs, so it follows orientation
    /// and resolution changes.
    /// </summary>
    private float centerPoint;

    [System.NonSerialized]
    public bool isTutorialStarted = false;
    /// <summary>
    /// Scratch copies that SetBestScore fills from the active store, either the mode record or
    /// global progress; the stored best is written back only when the score beats it.
    /// </summary>
    private int score;
    private int bestScore;

    public event SimpleDelegate GameOverCalled;

    /// <summary>
    /// Raises GameOverCalled only when at least one handler is attached; MyGameOver calls it after
    /// the board shake and menu close.
    /// </summary>
    private void OnGameOverCalled() { if (GameOverCalled != null) GameOverCalled(); }
    #endregion Common Fields

    private void Awake() {
        GPLogic.Me = this;

        // GPCamTr must be assigned and carry a Camera, or GetComponent returns null and every
        // later GPCam access fails.
        GPCam = GPCamTr.GetComponent<Camera>();

        NotificationCentre.Me.AddObserver(this, "StartGame");
        NotificationCentre.Me.AddObserver(this, "ChangeMode");
        NotificationCentre.Me.AddObserver(this, "RePlayGame");
        NotificationCentre.Me.AddObserver(this, "CheckContinueGame");
        NotificationCentre.Me.AddObserver(this, "ContinueGame");

        NotificationCentre.Me.AddObserver(this, "ResumeGame");
        NotificationCentre.Me.AddObserver(this, "PauseGame");
        NotificationCentre.Me.AddObserver(this, "MainMenu");
        NotificationCentre.Me.AddObserver(this, "ShowRemovePower");
        NotificationCentre.Me.AddObserver(this, "ShowSwapPower");

        NotificationCentre.Me.AddObserver(this, "BoostUpSpeed");
        NotificationCentre.Me.AddObserver(this, "BoostDownSpeed");
    }

    /// <summary>
    /// Start runs after every Awake, so the Grid component and number bag created here exist before
    /// any StartGame notification can build a board.
    /// </summary>
    private void Start() {
        // We have a reference link in editor. We will setup one time initialization in Start method.
        OneTimeInitilization();

        // This method checks device for boosting or lowering some setting. Currently only write log for future use
        SetGPSettingAsDevice();
    }

    /// <summary>
    /// Subscriptions mirror OnDisable one for one, so purchase, reward and popup callbacks reach
    /// this object only while it is enabled and are never added twice.
    /// </summary>
    private void OnEnable() {
        GUtility.Me.FreeContinueSucess += FreeContinueSucessEListner;
        GUtility.Me.FreeLevelSucess += FreeLevelSucessEListner;
        GUtility.Me.FreeCashSucess += FreeCashSucessEListner;
        GUtility.Me.InAppSucessEvent += InAppSucessfullEListner;

        PopupManager.Me.PopupClicked += PopupClicked;
    }

    private void OnDisable() {
        GUtility.Me.FreeContinueSucess -= FreeContinueSucessEListner;
        GUtility.Me.FreeLevelSucess -= FreeLevelSucessEListner;
        GUtility.Me.FreeCashSucess -= FreeCashSucessEListner;
        GUtility.Me.InAppSucessEvent -= InAppSucessfullEListner;

        PopupManager.Me.PopupClicked -= PopupClicked;
    }

    /// <summary>
    /// Saves on every call, whether the app is being paused or resumed, because the flag is not
    /// checked.
    /// </summary>
    private void OnApplicationPause(bool paused) {
        GUtility.Me.SavePProgres();
    }

    private void OnApplicationQuit() {
        GUtility.Me.SavePProgres();
    }

    #region Camera resizing
    /// <summary>
    /// Working values of ResizeCamera; newCamSize is the target Update eases the camera toward
    /// while isResiseCamera is set.
    /// </summary>
    private float camSizeDiff, pcarLengthDif, lengthMP4Width, newCamSize;
    /// <summary>
    /// Camera size based on your game element or object.
    /// X - Size: Example - Camera size is 20 then Size should be set to its default orthographic size else it can take based on normal scale of camera.
    /// Y - Size: Example - Camera size is 23 then Size should be set to orthographic size else it can take based on normal scale of camera.
    /// Example - Assume you have some object which can move like food(cake), player(car) means if cake is flying out of camera's viemport then
    /// your camera must be zoom out to maintain cake always visible to track.
    /// Then You can simply pass your cake's thransform.
    /// </summary>
    /// <summary>
    /// A Vector point for PCar length at which trapezoid orthographics should be set.
    /// Example - Assume you have some object which can move like food(cake), player(car) means if cake is flying out of camera's viemport then
    /// your camera must be zoom out to maintain cake always visible to track.
    /// Then you have to set 'length' value at which orthographic size camera should have.
    /// </summary>

    [Header("Camera Zoom Setup")]
    public Vector2 CamOrthoSize;
    /// <summary>
    /// Read by ResizeCamera: CamOrthoSize.x is the resting size and .y the widest size;
    /// OrthoSizeAtLength.x is the tracked length at which zoom begins and .y the length at which it
    /// reaches CamOrthoSize.y.
    /// </summary>
    public Vector2 OrthoSizeAtLength;
    /// <summary>
    /// Set by ResizeCamera and cleared by ResetCameraSize; while true, Update eases the camera
    /// toward newCamSize every frame.
    /// </summary>
    private bool isResiseCamera = false;

    #endregion Camera resizing

    private void Update() {

        // Nothing runs unless this object's Layer flags include the engine's current layer and the
        // status is Gameplay, so menus, pause and game over freeze camera easing and touch-zone
        // updates.
        if(!Engine.Utility.Cointain(Layer, Engine.GameEngine.CurrentLayer) ||
        !GUtility.Me.GameStatus.Equals(GamePlayState.Gameplay))
            return;

        // Closes 0.5 × deltaTime of the remaining gap each frame; at 60 fps that is about 0.8% per
        // frame, so the size approaches the target gradually with no fixed end time.
        if(isResiseCamera)
            GPCam.orthographicSize = Mathf.Lerp(GPCam.orthographicSize, newCamSize, 1f * Time.deltaTime * 0.5f);

        // During the tutorial, both the input scan and the touch-zone refresh below are skipped.
        if(GUtility.Me.PProgress.IsGPTutorial) return;

        if(IsTapAllow) {
            isIgnoreClick = false;
            // The loop does not stop at the first hit; every exclude button is tested, and any hit
            // marks this frame's input as ignored.
            for(int i = 0; i < ExcludeButtons.Length; i++) {

                if(ExcludeButtons[i].TouchZone.Contains(IxlaVelInput.Me.MousePosition)) {
                    isIgnoreClick = true;
                }
            }

            if(!isIgnoreClick) {
                touchCount = Input.touchCount;
                centerPoint = Screen.width / 2f;
                if(touchCount > 0) {
                    foreach(Touch _Touch in Input.touches) {
                        if(_Touch.position.x < centerPoint) {

                        } else if(_Touch.position.x > centerPoint) {

                        }
                    }
                } else {
                    axisX = Input.GetAxis("Horizontal");

                    if(axisX < 0) {

                    } else if(axisX > 0) {

                    } else if(IxlaVelInput.Me.IsTouchDown) {
                        if(IxlaVelInput.Me.MousePosition.x < centerPoint) {

                        } else if(IxlaVelInput.Me.MousePosition.x > centerPoint) {

                        }
                    }
                }
            }
        }

        // RectDrawDealy at or below zero rebuilds the touch zone every frame; otherwise at most
        // once per interval of real time, e.g. 0.2 gives up to five rebuilds a second, unaffected
        // by timeScale.
        if(RectDrawDealy <= 0)
            DrawRect();
        else if(Time.realtimeSinceStartup - lastRectDraw > RectDrawDealy) {
            lastRectDraw = Time.realtimeSinceStartup;
            DrawRect();
        }
    }

    /// <summary>
    /// With isForce false this only saves. With true it zeroes the active store's score, empties
    /// the saved board and undo list, clears play time and coins awarded, and stores half of each
    /// base power cost. Prices are shown as twice the stored value, so with integer division a base
    /// of 25 stores 12 and first shows 24.
    /// </summary>
    public void ResetValues(bool isForce) {
        if(isForce) {
            MyDebug.Log("Reseting score");
            if(GUtility.Me.IsModeBaseGame) {
                GUtility.Me.PMode.Score = 0;
            } else {
                GUtility.Me.PProgress.Score = 0;
            }

            // An empty GridValues is what makes ReStartGame deal a fresh random board instead of
            // restoring a saved one.
            GUtility.Me.PMode.GridValues = string.Empty;
            GUtility.Me.PMode.Undos.Clear();
            GUtility.Me.PMode.PlayTime = 0.0f;
            GUtility.Me.PMode.LastRemoveTileCost = GUtility.Me.EMode.RemoveTilePowerCost / 2;
            GUtility.Me.PMode.LastSwapTileCost = GUtility.Me.EMode.SwapTilePowerCost / 2;
            GUtility.Me.PMode.LastUndoCost = GUtility.Me.EMode.UndoMovePowerCost / 2;
            GUtility.Me.PMode.CoinAwarded = 0;
        }

        GUtility.Me.SavePProgres();
    }

    /// <summary>
    /// In mode-based games args.Data selects the mode by number. int.TryParse sets its output to 0
    /// on failure, so non-numeric data starts mode 0 instead of reaching the range check, which
    /// throws for ids outside Modes.
    /// </summary>
    public void StartGame(ButtonEventArgs args) {
        if(GUtility.Me.IsModeBaseGame) {
            int modeID = -1;
            int.TryParse(args.Data, out modeID);

            if(modeID < 0 || modeID >= GUtility.Me.Modes.Count) throw new IndexOutOfRangeException("Mode is not defined");

            // Setting current mode in current mode variable
            GUtility.Me.GameMode = (GameModes)modeID;
            MyDebug.LogWarning("ModeID: " + modeID + " - -" + GUtility.Me.GameMode);
            // If several modes share a name the last one wins; if none matches, EMode keeps its
            // previous value.
            foreach(Mode mode in GUtility.Me.Modes) {
                if(mode.ModeName.Equals(GUtility.Me.GameMode)) {
                    GUtility.Me.EMode = mode;
                }
            }

            // Setting current user progress score to current mode for further volume operations of score
            foreach(Mode mode in GUtility.Me.PProgress.Modes) {
                // The same lookup over saved progress: PMode becomes the record that score, grid
                // string, undo list and power costs are read from and written to.
                if(mode.ModeName.Equals(GUtility.Me.GameMode)) {
                    GUtility.Me.PMode = mode;
                }
            }
        }
        // Board setup runs as a coroutine, so StartGame returns before the new grid exists.
        StartCoroutine(ReStartGame(args));
    }

    public void ChangeMode(ButtonEventArgs args) {
        if(!GUtility.Me.IsModeBaseGame) return;

        // Toggles between modes 0 and 1: 0 becomes 1 and any other id, e.g. 2, becomes 0. The id
        // is passed as text, so StartGame parses it back.
        int modeID = (int)GUtility.Me.GameMode;
        // Setting opposite mode for replay current game
        modeID = (modeID == 0) ? 1 : 0;

        GUtility.Me.GameMode = (GameModes)modeID;

        RePlayGame(new ButtonEventArgs(args.Sender, modeID.ToString(), args.Container));
    }

    /// <summary>
    /// Forcing the reset first empties the saved board, so ReStartGame deals a fresh grid instead
    /// of restoring the old one.
    /// </summary>
    public void RePlayGame(ButtonEventArgs args) {
        ResetValues(true);
        StartGame(args);
    }

    /// <summary>
    /// Resumes after a rewarded continue. Progress is saved and the game-over menu is swapped for
    /// the gameplay menu. Time scale, taps and Gameplay status come back only after the frame ends,
    /// and the board itself is left as it was.
    /// </summary>
    public IEnumerator ContinueGame() {

        GUtility.Me.SavePProgres();

        yield return StartCoroutine(MenuManager.Me.HideGameOverMenu());
        yield return StartCoroutine(MenuManager.Me.OpenGameplayMenu());

        yield return new WaitForEndOfFrame();

        PTimeScale = 1.0f;
        Engine.GameEngine.UnPauseGame();

        IsTapAllow = true;

        GUtility.Me.GameStatus = GamePlayState.Gameplay;
    }

    /// <summary>
    /// Taps are blocked, the engine layer is moved to Wait and the status is set to Intermediate
    /// first, so Update and OnNodeClick do nothing while nodes are recycled and respawned.
    /// </summary>
    public IEnumerator ReStartGame(ButtonEventArgs args) {

        MyDebug.Log("Restart Game called");

        IsTapAllow = false;
        Engine.GameEngine.CurrentLayer = Menus.Wait;
        GUtility.Me.GameStatus = GamePlayState.Intermediate;

        GUtility.Me.ShowProgressDialog(string.Empty, string.Empty);

        Engine.GameEngine.UnPauseGame();

        // Waits for the current menu to close before touching the grid.
        yield return StartCoroutine(MenuManager.Me.CloseCurMenu());

        PTimeScale = 1.0f;

        // Before spawning our node box we should set its initial score and rest parameters
        ResetValues(false);

        MyDebug.Log("Setting score before Game start");

        // Old nodes are recycled before CreateGrid allocates a new array sized from the current
        // mode, so switching to a mode with a different grid size starts clean.
        ResetGrid();
        CreateGrid();

        // A non-empty saved string restores the interrupted board; otherwise scores are reset and
        // every node draws from the shuffled pool. The tutorial path ignores saved data and loads
        // the fixed TUTORIAL board.
        if(!GUtility.Me.PProgress.IsGPTutorial) {
            if(!string.IsNullOrEmpty(GUtility.Me.PMode.GridValues)) {
                LoadNPopulateGrid();
            } else {
                ResetValues(true);
                FillFreshDataInGrid();
            }
        } else { // Prepare tutotial
            PrepareTutorial();
        }

        // Upeding last click time to show suggestion after 10 sec.
        Suggestion.Me.lastClickNodeTime = Time.time;
        // suggesion is active/need to give.
        Suggestion.Me.isGiveSuggestion = true;

        // Clears the flag that lets a declined remove-power offer end the game, so an offer left
        // over from the previous board cannot trigger GameOver.
        isCheckedGameOver = false;

        GUtility.Me.HideProgressDialog();

        if(GUtility.Me.IsMiniMapInGame) MapCam.gameObject.SetActive(true); // Show map if exists else skip

        // Collection and unloading happen while the board is still hidden, before the gameplay
        // menu opens.
        GC.Collect();
        yield return Resources.UnloadUnusedAssets();

        yield return StartCoroutine(MenuManager.Me.OpenGameplayMenu());

        // Taps come back and the status becomes Gameplay only after the gameplay menu has finished
        // opening.
        IsTapAllow = true;

        GUtility.Me.GameStatus = GamePlayState.Gameplay;

        if(GUtility.Me.PProgress.IsGPTutorial) {
            // Started by name so that HideTutorial's StopCoroutine("StartTutorial") can stop it;
            // Unity stops coroutines by name only when they were started by name.
            StartCoroutine("StartTutorial");
        }
    }

    public IEnumerator MyGameOver() {
        // The early exit, plus setting Gameover before the first yield, means a second call made
        // while this is running returns at once.
        if(GUtility.Me.GameStatus.Equals(GamePlayState.Gameover))
            yield break;

        // HideTutorial clears isTutorialStarted before its first yield, so tutorial tap gating
        // ends immediately.
        StartCoroutine(HideTutorial());

        MSOnPSManager.Me.StopSpriteAnimation();
        GUtility.Me.GameStatus = GamePlayState.Gameover;

        Engine.GameEngine.CurrentLayer = Menus.Wait;

        OneShotSFXManager.Me.Play(GameOverClip, false);

        // PTimeScale 0 and the Wait layer keep play frozen during the two-second shake.
        PTimeScale = 0f;

        // shake board on game over
        ShakeObjects.ForEach((ShakeObject so) => { so.ShakeBoth(0.2f, 0.5f); });
        yield return StartCoroutine(Engine.GameEngine.Wait(2f));

        StartCoroutine(MenuManager.Me.CloseCurMenu());

        if(GUtility.Me.IsMiniMapInGame) MapCam.gameObject.SetActive(false);

        OnGameOverCalled();

        MyDebug.Log("Game over wait is over");

        // Using this functionlity for memory management
        GC.Collect();
        yield return Resources.UnloadUnusedAssets();

        // Here i can check my update score after game over immidiatly
        SetBestScore();
        // ResetValues(true) zeroes the score, so SetBestScore must run before it; the other way
        // round, 0 would be compared against the best and no new best would ever be recorded.
        ResetValues(true);

        yield return StartCoroutine(MenuManager.Me.OpenGameOverMenu());

        gameOverCount++;
        // Ads come on every AdEveryGameOver-th game over and review prompts on every
        // ReviewAfterGame-th, e.g. 3 gives the 3rd, 6th and so on. Both must be non-zero, or the
        // modulo throws DivideByZeroException.
        if(gameOverCount > 0 && gameOverCount % GUtility.Me.AdEveryGameOver == 0) {
            AdsMCG.Me.ShowAds("GameOver");
        }

        if(gameOverCount > 0 && gameOverCount % GUtility.Me.ReviewAfterGame == 0) {
            GUtility.Me.AskForReview(new ButtonEventArgs());
        }

        GUtility.Me.SavePProgres();
    }

    /// <summary>
    /// Entry used by CheckForGameOver and popup handling; the status check stops a second
    /// MyGameOver from starting.
    /// </summary>
    public void GameOver() {
        if(GUtility.Me.GameStatus.Equals(GamePlayState.Gameover))
            return;

        StartCoroutine(MyGameOver());
    }

    /// <summary>
    /// args.Data of "0" suppresses the pause ad and any other value shows it; Data must not be
    /// null, or Equals throws.
    /// </summary>
    public IEnumerator PauseGame(ButtonEventArgs args) {
        GUtility.Me.GameStatus = GamePlayState.Pause;
        PTimeScale = 0f;
        if(GUtility.Me.IsMiniMapInGame) MapCam.gameObject.SetActive(false);
        Engine.GameEngine.PauseGame(false);

        yield return StartCoroutine(MenuManager.Me.OpenPauseMenu());

        GUtility.Me.SavePProgres();

        if(!(args.Data.Equals("0")))
            AdsMCG.Me.ShowAds("Pause");

        GUtility.Me.SavePProgres();
    }

    /// <summary>
    /// Goes back from the pause menu and waits for the frame to end. It then restores time scale,
    /// the engine, the mini map and Gameplay status, in that order.
    /// </summary>
    public IEnumerator ResumeGame(ButtonEventArgs args) {
        MyDebug.Log("Resume Called");
        GUtility.Me.SavePProgres();

        yield return StartCoroutine(MenuManager.Me.GoBack());

        yield return new WaitForEndOfFrame();

        PTimeScale = 1f;
        Engine.GameEngine.UnPauseGame();
        if(GUtility.Me.IsMiniMapInGame) MapCam.gameObject.SetActive(true);
        GUtility.Me.GameStatus = GamePlayState.Gameplay;

        MyDebug.Log("Resume Complete");
    }

    public IEnumerator MainMenu(ButtonEventArgs args) {
        // Data "1" records the score as a possible best before leaving. The menu stack is then
        // reset to hold only MainMenu, so GoBack lands there whatever was open.
        if(args.Data.Equals("1")) {
            // Here i have to check my update score after game over immidiatly
            SetBestScore(true);
        }

        Engine.GameEngine.UnPauseGame();
        if(MenuManager.Me.ActiveMenu.Equals(Menus.Pause)) {
            yield return StartCoroutine(MenuManager.Me.CloseCurMenu());
            MenuManager.Me.ActiveMenu = Menus.Gameplay;
        }

        MenuManager.Me.LastMenuStack.Clear();
        MenuManager.Me.LastMenuStack.Insert(0, Menus.MainMenu);

        yield return StartCoroutine(MenuManager.Me.GoBack());

        GUtility.Me.SavePProgres();
    }

    /// <summary>
    /// Reads score and best from the active store and displays the score. Only a strictly higher
    /// score is reported, plays the clip and is written back as the new best; an equal score
    /// changes nothing.
    /// </summary>
    private void SetBestScore(bool isFromPause = false) {
        if(GUtility.Me.IsModeBaseGame) {
            score = GUtility.Me.PMode.Score;
            bestScore = GUtility.Me.PMode.BestScore;
        } else {
            score = GUtility.Me.PProgress.Score;
            bestScore = GUtility.Me.PProgress.BestScore;
        }

        MenuManager.Me.SetScoreOnDisplay(score);

        MyDebug.Log("Update score after Gameover");

        if(bestScore < score) { // Condition to play audio only once
            bestScore = score;
            MyDebug.Log("best score updated");
            GUtility.Me.ReportScore(bestScore, 0); // Here i can report my updated score to game center
            OneShotSFXManager.Me.Play(BestScoreClip, false);

            if(GUtility.Me.IsModeBaseGame) {
                GUtility.Me.PMode.BestScore = bestScore;
            } else {
                GUtility.Me.PProgress.BestScore = bestScore;
            }
        }
    }

    #region Check Device Performanace

    public void SetGPSettingAsDevice() {
        // The product of logical core count and the reported frequency in MHz, e.g. 4 × 2000 =
        // 8000.
        int core = SystemInfo.processorCount * SystemInfo.processorFrequency;

        MyDebug.Log(SystemInfo.systemMemorySize + " - " + SystemInfo.processorCount + " - " + SystemInfo.processorFrequency);
        MyDebug.Log(SystemInfo.processorCount * SystemInfo.processorFrequency);
        MyDebug.Log("CPU Index: " + core);

    }
    #endregion Check Device Performanace

    /// <summary>
    /// Serialises the board row by row, column by column, skipping empty slots; a 2×2 board of 2,4
    /// / 8,16 gives "2,4,8,16" once the trailing comma is trimmed. Nothing is saved once the game
    /// is over, so a finished board is never restored on the next start.
    /// </summary>
    private void GenDataNSave() {
        // Dont save any more level if game is over, It will create problem when resuming.
        if(GUtility.Me.GameStatus.Equals(GamePlayState.Gameover)) return;

        string dataTosave = string.Empty;

        for(int x = 0; x < grid.maxRow; x++) {
            for(int y = 0; y < grid.maxColumn; y++) {
                if(nodes[x, y] == null) {
                    continue;
                }

                dataTosave = dataTosave + nodes[x, y].score.ToString() + ",";
            }
        }

        dataTosave = dataTosave.TrimEnd(',');
        SaveData(dataTosave);
    }

    /// <summary>
    /// Stores the board string into PMode and saves; tutorial boards are never stored.
    /// </summary>
    private void SaveData(string data2Save) {
        if(GUtility.Me.GameStatus.Equals(GamePlayState.Gameover)) return;
        if(GUtility.Me.PProgress.IsGPTutorial) return; // No save on tutorial

        string prevGridValues = string.Empty;
        if(GUtility.Me.PMode.Undos.Count > 0) {
            prevGridValues = GUtility.Me.PMode.Undos[0].LastBoard;
        }

        // Undos[0] always mirrors the last saved board, so a new undo entry is pushed only when
        // the board has changed; saving the same board twice adds nothing.
        if(!prevGridValues.Equals(data2Save)) {
            SetUndo(data2Save);
        }

        GUtility.Me.PMode.GridValues = data2Save;
        GUtility.Me.SavePProgres();
    }

    /// <summary>
    /// Returns false when there is no saved string, leaving the nodes untouched.
    /// </summary>
    private bool LoadNPopulateGrid() {
        string boardData = GUtility.Me.PMode.GridValues;
        return FillGridWithSavedData(boardData);
    }

    /// <summary>
    /// Writes scores into the existing nodes in the same row-major order GenDataNSave uses. Fewer
    /// values than nodes leave the rest at 0, e.g. "2,4" over three nodes gives 2,4,0; extra values
    /// are ignored, and entries that fail to parse become 0.
    /// </summary>
    private bool FillGridWithSavedData(string dataToLoadInGrid) {
        int count = -1;
        int number = 0;
        string[] scores = dataToLoadInGrid.Split(',');
        // Splitting an empty string still yields one empty element, so emptiness is tested on the
        // input rather than on the array; an empty string changes nothing and the method returns
        // false.
        int scoresLen = string.IsNullOrEmpty(dataToLoadInGrid) ? -1 : scores.Length;
        if(scoresLen >= 0) {
            for(int x = 0; x < grid.maxRow; x++) {

                for(int y = 0; y < grid.maxColumn; y++) {
                    if(nodes[x, y] == null) continue;
                    count++;
                    if(scoresLen <= count) {
                        number = 0;
                    } else {
                        int.TryParse(scores[count], out number);
                    }

                    nodes[x, y].score = number;
                }
            }
        }

        return (scoresLen >= 0);
    }

    /// <summary>
    /// Pushes the board as the newest entry at index 0 and trims from the end, leaving at most
    /// MaxUndoStep + 1 entries: the current board plus MaxUndoStep earlier ones. With MaxUndoStep
    /// 3, a fifth entry is removed and indices 0 to 3 remain.
    /// </summary>
    private void SetUndo(string boardData) {
        UndoData data = new UndoData();
        data.LastBoard = boardData;
        GUtility.Me.PMode.Undos.Insert(0, data);
        int undoRemover = GUtility.Me.EMode.MaxUndoStep + 1;
        if(GUtility.Me.PMode.Undos.Count > undoRemover) {
            for(int i = GUtility.Me.PMode.Undos.Count - 1; i > undoRemover - 1; i--) {
                GUtility.Me.PMode.Undos.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Queued at the end of ClearFewTiles, after the save that pushed an undo entry, so no undo
    /// history survives a removal.
    /// </summary>
    private void ClearUndo() {
        GUtility.Me.PMode.Undos.Clear();
    }

    private int m_selectedNumber = -1;
    private List<int> tempList;
    private List<int> arrayToWorkOn;

    /// <summary>
    /// Real-time stamp of the last throttled DrawRect call.
    /// </summary>
    private float lastRectDraw;

    /// <summary>
    /// Indexed [row, column] up to grid.maxRow and grid.maxColumn. CreateGrid replaces the array,
    /// and UpdateNodeData and RemoveNode keep it matched to each cell's node link. A slot is null
    /// between a removal and its refill.
    /// </summary>
    [System.NonSerialized]
    public Node[,] nodes;
    /// <summary>
    /// The Grid component on this object, fetched in OneTimeInitilization.
    /// </summary>
    [System.NonSerialized]
    public Grid grid;
    /// <summary>
    /// Minimum seconds of real time between touch-zone rebuilds in Update.
    /// </summary>
    public float RectDrawDealy = 0.2f;

    #region Game Manager

    [Header("Game Manager")]
    public Transform NodeParent;
    public Sprite bombSprite;
    public Sprite nodeSprite;
    public Sprite rocketSprite;
    /// <summary>
    /// Matched by Score; the Score values must be unique, because OneTimeInitilization adds each
    /// one to a dictionary.
    /// </summary>
    public NodeVisualInfo[] nodeVisualInfo;

    /// <summary>
    /// Built once from nodeVisualInfo; used for visual lookups and for the auto-deposit flag of a
    /// merge result.
    /// </summary>
    private Dictionary<int, NodeVisualInfo> _nodeVisualInfo;
    /// <summary>
    /// Set by CheckForGameOver and read by PopupClickRevived to decide whether a declined offer
    /// ends the game.
    /// </summary>
    private bool isAnyMoveAvailable = false;
    private bool isCheckedGameOver = false;
    #endregion Game Manager

    #region For Random Genration
    [Header("For Random Genration")]
    public NumberDataInfo[] numberInfo;
    /// <summary>
    /// The last number dealt; GetNextNumber tries not to repeat it, and Reset sets it back to 0.
    /// </summary>
    private int lastGeneratedNum = 0;
    /// <summary>
    /// The shuffled bag that GetNextNumber drains one value at a time and refills when it is empty.
    /// </summary>
    private List<int> randomGeneratedNumber;
    private List<NumberDataInfo> m_numberInfo;
    #endregion For Random Genration

    #region Tutorial Variables
    /// <summary>
    /// Index into tutorialSteps; StartTutorial sets it to -1 so that the first TutorialNextStep
    /// moves to step 0.
    /// </summary>
    private int tutStepIdx = 0;
    private TutorialStep curTutStep;
    private List<TutorialStep> tutorialSteps;
    private Coroutine mh;
    private Coroutine ch;

    /// <summary>
    /// Read in the same row-major order as saved boards: values past the node count are ignored and
    /// missing ones become 0. The steps' fixed GridIndex targets therefore assume the current
    /// mode's grid size.
    /// </summary>
    private readonly string TUTORIAL = "1,2,16,16,32,2,1, 2,4,8,32,2,8,4, 4,8,8,2,32,1,8, 1,2,2,16,8,2,1, 8,2,4,8,4,1,4, 1,4,1,2,1,4,8";
    #endregion Tutorial Variables

    #region Hint Help
    [System.NonSerialized]
    public bool IsHintHelpOn = false;
    /// <summary>
    /// The cell whose long press completes hint help; set by ShowHintHelp.
    /// </summary>
    private GridIndex hintHelpIndex;
    #endregion Hint Help

    #region Swap Node Power
    [System.NonSerialized]
    public bool IsSwapPowerOn = false;
    /// <summary>
    /// cost is the formatted price shared by the remove and swap popups and is rebuilt each time
    /// one of them is shown.
    /// </summary>
    private string popupTitle, message1, cost;
    /// <summary>
    /// {0} becomes the mode's RemoveTileCount, e.g. "Remove 3 Cells".
    /// </summary>
    private readonly string rTilePowerTitle = "Remove {0} Cells";

    /// <summary>
    /// Filled by CheckCellsAvailForRemove and consumed by ClearFewTiles, so the nodes removed come
    /// from the most recent check, using whichever score list that check read.
    /// </summary>
    private List<Node> clearableTiles;
    private string rtiles = string.Empty;
    /// <summary>
    /// Holds zero, one or two selected indices; reaching two starts UseSwapPower.
    /// </summary>
    private List<GridIndex> cellToSwap;
    /// <summary>
    /// The two scores and local positions being exchanged while UseSwapPower runs.
    /// </summary>
    private int fVal, sVal;
    private Vector3 fPoint, sPoint;
    private GameObject swapTileSelect01, swapTileSelect02, swapTileTrail01, swapTileTrail02;
    #endregion Swap Node Power

    #region Touch area related items

    [Header("Touch area related items")]
    [EnumFlag, Space(20)]
    public Menus Layer;

    private float xMin;
    private float xMax;
    private float yMin;
    private float yMax;
    /// <summary>
    /// Screen rectangle rebuilt by DrawRect from TouchZoneType and the border settings.
    /// </summary>
    private Rect touchZone;

    [HideInInspector]
    public float PTimeScale = 1.0f;

    [Space(10)]
    [HideInInspector]
    public bool IsTapAllow = true;
    /// <summary>
    /// Screen regions whose touches are ignored by the input scan in Update.
    /// </summary>
    public Button[] ExcludeButtons;

    public ScreenTouchZoneType TouchZoneType;

    public TouchZoneBorderBase BorderBase;

    /// <summary>
    /// DrawRect picks one of the two inspector borders on each call, depending on whether a banner
    /// ad is on screen; the values are percentages.
    /// </summary>
    private Buffer touchZoneBorder = Buffer.Zero;
    public Buffer TouchZoneBorderWBanner = Buffer.Zero;
    public Buffer TouchZoneBorderNoBanner = Buffer.Zero;
    #endregion Touch area related items

    #region Node Touch Methods
    /// <summary>
    /// Must run before any grid build or number draw. A duplicate Score in nodeVisualInfo makes
    /// Dictionary.Add throw ArgumentException.
    /// </summary>
    private void OneTimeInitilization() {
        grid = GetComponent<Grid>();

        randomGeneratedNumber = new List<int>();

        _nodeVisualInfo = new Dictionary<int, NodeVisualInfo>();
        for(int i = 0; i < nodeVisualInfo.Length; i++) {
            _nodeVisualInfo.Add(nodeVisualInfo[i].Score, nodeVisualInfo[i]);
        }
    }

    /// <summary>
    /// An unknown score logs an error and falls back to the entry keyed 16384; if that key is also
    /// absent, the indexer throws KeyNotFoundException.
    /// </summary>
    public NodeVisualInfo GetNodeVisualInfo(int score) {
        if(_nodeVisualInfo.ContainsKey(score))
            return _nodeVisualInfo[score];

        MyDebug.LogError("Key not found default key pass");
        return _nodeVisualInfo[16384];
    }

    /// <summary>
    /// Applies the mode's size, spacing and scale and rebuilds the grid. It then spawns one node
    /// per cell, registers it in both the array and the cell, and snaps it to the cell with no
    /// animation; scores are set by the caller afterwards.
    /// </summary>
    public void CreateGrid() {
        grid.size = GUtility.Me.EMode.GridSize;
        grid._space = GUtility.Me.EMode.SpaceB2Node;
        grid._scale = GUtility.Me.EMode.NodeScale;
        MyDebug.Log("Craeting grid of " + grid.size.x + " - " + grid.size.y);

        grid.Rebuild();
        nodes = new Node[grid.maxRow, grid.maxColumn];
        Node _node;
        // Spawning node instance and fill our grid with it.
        for(int row = 0; row < grid.maxRow; row++)
            for(int column = 0; column < grid.maxColumn; column++) {
                _node = CreateNewNode();
                // First making our node into grid array.
                GridIndex index = new GridIndex(row, column);
                UpdateNodeData(_node, index);
                // After that moving them to their index places directly.
                _node.transform.position = _node.cell.position;
            }
    }

    /// <summary>
    /// Clears the grid and returns each node still in the array to the pool; the array itself stays
    /// until CreateGrid replaces it.
    /// </summary>
    public void ResetGrid() {
        grid.Clear();
        if(nodes != null) {
            for(int x = 0; x < nodes.GetLength(0); x++) {
                for(int y = 0; y < nodes.GetLength(1); y++) {
                    if(nodes[x, y] != null) {
                        nodes[x, y].Recycle();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Pooled objects keep earlier state, so the power type and index are reset; the (-1, -1) index
    /// is the old index UpdateNodeData sees on first placement.
    /// </summary>
    public Node CreateNewNode() {
        GameObject newNode = ObjectPoolManager.Spawn(grid.prefab);
        newNode.transform.parent = NodeParent;
        newNode.transform.localScale = Vector3.one;

        Node _node = newNode.GetComponent<Node>();

        _node.powerType = NodePowerType.None;
        _node.index = new GridIndex(-1, -1);

        return _node;
    }

    /// <summary>
    /// Every slot must hold a node; in ReStartGame it is called right after CreateGrid has filled
    /// them all.
    /// </summary>
    public void FillFreshDataInGrid() {
        for(int x = 0; x < grid.maxRow; x++) {
            for(int y = 0; y < grid.maxColumn; y++) {
                nodes[x, y].score = GetNextNumber();
            }
        }
    }
    #endregion Node Touch Methods

    #region Node Updates
    /// <summary>
    /// No bounds check: an out-of-range index throws IndexOutOfRangeException, and an empty slot
    /// returns null.
    /// </summary>
    public Node GetNode(GridIndex index) {
        return nodes[index.x, index.y];
    }

    public IEmptyCell GetCell(GridIndex index) {
        return grid[index];
    }

    /// <summary>
    /// Both converters keep the input order and map each item through its own index.
    /// </summary>
    public List<Node> ConvertToNode(List<IEmptyCell> cells) {
        List<Node> updatedNodes = new List<Node>();
        for(int i = 0; i < cells.Count; i++) {
            updatedNodes.Add(GetNode(cells[i].index));
        }

        return updatedNodes;
    }

    public List<IEmptyCell> ConvertToCell(List<Node> cells) {
        List<IEmptyCell> updatedCells = new List<IEmptyCell>();

        for(int i = 0; i < cells.Count; i++) {
            updatedCells.Add(GetCell(cells[i].index));
        }

        return updatedCells;
    }

    /// <summary>
    /// Moves a node to newIndex in both structures: the node's index and cell, the array slot, and
    /// the cell's node link. A valid old slot is cleared afterwards so the node is not recorded
    /// twice. A node already at newIndex is overwritten without being recycled.
    /// </summary>
    public Node UpdateNodeData(Node node, GridIndex newIndex) {
        GridIndex oldIndex = node.index;
        node.index = newIndex;
        node.cell = grid[newIndex];

        nodes[newIndex.x, newIndex.y] = node;
        grid[newIndex].node = node;

        if(oldIndex.IsValid) {
            nodes[oldIndex.x, oldIndex.y] = null;
            grid[oldIndex].node = null;
        }

        return node;
    }

    public void RemoveNode(Node node) {
        RemoveNode(node.index);
    }

    /// <summary>
    /// Clears the cell link and the array slot, then returns the GameObject to the pool; the node's
    /// own index field is left as it was.
    /// </summary>
    public void RemoveNode(GridIndex index) {
        grid[index].node = null;
        Node nodeToRemove = GetNode(index);
        nodes[index.x, index.y] = null;
        ObjectPoolManager.Recycle(nodeToRemove.gameObject);
    }

    /// <summary>
    /// Walks the column fixed by index.x from y = 0 upward, whatever index.y is, and returns the
    /// first cell with no node, or null when the column is full.
    /// </summary>
    public IEmptyCell EmptyCellAtBottomInPerticularColumn(GridIndex index) {
        for(int y = 0; y < grid.maxColumn; y++) {
            if(grid[index.x, y].node == null) {
                return grid[index.x, y];
            }
        }

        return null;
    }

    /// <summary>
    /// Walks the same column from index.y upward and returns the first node found, or null when the
    /// rest of the column is empty.
    /// </summary>
    public Node NodeAtTopInPerticularColumn(GridIndex index) {
        for(int y = index.y; y < grid.maxColumn; y++) {
            if(grid[index.x, y].node != null) {
                return nodes[index.x, y];
            }
        }

        return null;
    }
    #endregion Node Updates

    /// <summary>
    /// Doubles score count times: score 4 with count 2 goes 4 → 8 → 16. A count of 0 or less
    /// returns score unchanged, and very large counts wrap under unchecked int arithmetic.
    /// </summary>
    public int ScoreCalculator(int score, int count) {
        int temp = score;
        for(int i = 1; i <= count; i++)
            temp = temp * 2;

        return temp;
    }

    /// <summary>
    /// Acts only while a suggestion is showing: it hides the suggestion and restarts the idle
    /// timer, so the next one waits a full interval from now.
    /// </summary>
    private void StopSuggstion() {
        if(Suggestion.Me.isSuggestionActive) {
            Suggestion.Me.isSuggestionActive = false;
            Suggestion.Me.lastClickNodeTime = Time.time;
        }
    }

    public void OnNodeClick(Node node) {
        MyDebug.Log(GetComponentsInChildren<Node>().Length);
        // Guards run in this order: tutorial not yet started, wrong tutorial node, wrong step
        // type, hint help active. Swap mode then takes the tap before IsTapAllow is checked, so
        // cell selection for a swap still works while UseSwapPower has taps blocked.
        if(GUtility.Me.PProgress.IsGPTutorial && !isTutorialStarted) {
            MyDebug.Log(node.name + " OnNodeClick - return for waiting for tutorial");
            return;
        }

        if(isTutorialStarted) {
            GridIndex index = node.index;
            if(!index.Equals(curTutStep.Node4Step)) {
                MyDebug.Log(node.name + " OnNodeClick - return for click on Wrong Node");
                return;
            }
        }

        if(isTutorialStarted && !curTutStep.StepType.Equals(TutorialStepTypes.NormalTap)) {
            MyDebug.Log(node.name + " OnNodeClick - return for wrong step type");
            return;
        }

        if(IsHintHelpOn) {
            MyDebug.Log(node.name + " OnNodeClick - return for Hint Help On");
            return;
        }

        if(isTutorialStarted && GUtility.Me.PProgress.IsGPTutorial) {
            StopHand();
            PopupManager.Me.HidePopup();
        }

        if(IsSwapPowerOn) {
            SwapPowerUP(node.index);
            return;
        }

        if(!IsTapAllow) return;

        // Input is disabled at once; both branches below re-enable it through EnableInputCommand.
        CommandManager.FireInstantCommand(new DisableInputCommand());

        StopSuggstion();

        // Sort The Finger-connected Neighbour Node Number In A Array
        List<Node> neighboursNode = GetSameNodeByRecursion(node, new List<Node>());
        MyDebug.Log("Total Same Node " + neighboursNode.Count);
        GameObject o = ObjectPoolManager.GetPrefab(6);
        GameObject pf = ObjectPoolManager.Spawn(o, node.transform.position - new Vector3(0, 0, 1));
        pf.layer = 8; // set layer to tutorial to view over popups

        // The cluster includes the tapped node, so a count above 1 means at least one equal
        // neighbour. popScore doubles once per extra node: three connected 8s give 8 × 2² = 32.
        if(neighboursNode.Count > 1) { // This means we found some node
            int popScore = ScoreCalculator(node.score, neighboursNode.Count - 1);

            // A merge result with no visual info counts as not auto-deposit.
            bool isAutoDeposit = _nodeVisualInfo.ContainsKey(popScore) ? _nodeVisualInfo[popScore].isAutoDeposit : false;

            // GetSameNodeByRecursion puts the tapped node first in a fresh list, so removing index
            // 0 leaves only the nodes that move into it; their cells become the gaps to refill.
            neighboursNode.RemoveAt(0);

            MyDebug.Log("Counts b4 Start: " + neighboursNode.Count);
            List<IEmptyCell> emptyCells = ConvertToCell(neighboursNode);

            CommandManager.FireCommand(new MoveNodesToClickedNodeAndRemoveCommand() { neighbours = neighboursNode, mainNode = node, mergeSpeed = 0.3f });

            CommandManager.FireCommand(new UpdateScoreCommand() { node = node });

            // On auto-deposit the tapped node's own cell is treated as a gap too, after the bonus,
            // so it is refilled along with the others.
            if(isAutoDeposit) {
                emptyCells.Add(node.cell);
                CommandManager.FireCommand(new WaitCommand() { timeToWait = 0.1f });
                CommandManager.FireCommand(new GiveBonusCommand() { node = node });
                CommandManager.FireCommand(new WaitCommand() { timeToWait = 0.1f });
            }
            // Order of the chain: upper nodes drop into the gaps, new nodes fill what remains, and
            // everything slides to its index position. Then the board is saved, checked for game
            // over after a short wait, and input returns.
            CommandManager.FireCommand(new MoveUpperNodeToEmptySpace() { emptySpaceNode = emptyCells });

            CommandManager.FireCommand(new CreateNewNodeForEmptySpaceCommand());
            CommandManager.FireCommand(new MoveNodesToIndexPositionCommand());

            CommandManager.FireCommand(new CallFunctionCommand(GenDataNSave));
            CommandManager.FireCommand(new WaitCommand() { timeToWait = 0.1f });
            CommandManager.FireCommand(new CallFunctionCommand(CheckForGameOver));
            CommandManager.FireCommand(new CallFunctionCommand(StopSuggstion));
            CommandManager.FireCommand(new EnableInputCommand());
            CommandManager.FireCommand(new HintHelpCommand());
        } else { // This means Error
            // A lone node only shakes and plays the no-match sound; input comes back at once and
            // game over is checked straight away.
            StartCoroutine(ShakeObject(node.transform, 0.5f));
            CommandManager.FireCommand(new EnableInputCommand());
            CheckForGameOver();
        }

        // Fired after the rest of the chain, so the next tutorial step starts once the board has
        // settled.
        if(isTutorialStarted && GUtility.Me.PProgress.IsGPTutorial) {
            CommandManager.FireCommand(new CallFunctionCommand(GotoNextStep));
        }
    }

    /// <summary>
    /// Previews a merge without changing the board. The tutorial guards match OnNodeClick, and in
    /// hint-help mode only the hinted cell is accepted. Matching nodes are highlighted and a bubble
    /// shows the score a tap would give.
    /// </summary>
    public IEnumerator OnNodeLongPress(Node node) {

        if(GUtility.Me.PProgress.IsGPTutorial && !isTutorialStarted) {
            Debug.Log("Waiting for tutorial start");
            yield break;
        }

        if(isTutorialStarted) {
            GridIndex index = node.index;
            if(!index.Equals(curTutStep.Node4Step)) {
                Debug.Log("tutorial step and perss node not match");
                yield break;
            }
        }

        if(isTutorialStarted && !curTutStep.StepType.Equals(TutorialStepTypes.LongPress)) {
            Debug.Log("tutorial step in not long press");
            yield break;
        }

        if(IsHintHelpOn) {
            GridIndex index = node.cell.index;

            if(!index.Equals(hintHelpIndex)) {
                Debug.Log("Hint index is not match");
                yield break;
            }
        }

        if(isTutorialStarted && GUtility.Me.PProgress.IsGPTutorial) StopHand();

        // Sort The Finger-connected Neighbour Node Number In A Array
        List<Node> neighboursNode = GetSameNodeByRecursion(node, new List<Node>());
        if(neighboursNode.Count > 1) { // This means we found some node
            CommandManager.FireInstantCommand(new HighlightNodeCommand() { nodes = neighboursNode, highlightDuration = 1f });

            yield return new WaitForSeconds(0.25f);

            int popScore = ScoreCalculator(node.score, neighboursNode.Count - 1);
            CommandManager.FireInstantCommand(new ScoreHintBubbleCommand() {
                StartPos = node.transform.position + new Vector3(0, GUtility.Me.EMode.NodeScale.y * 1, -2f),
                EndPos = new Vector3(0, 3, 0),
                ValueOfHint = popScore,
                ColorToAdd = Color.white,
                PopDuration = 2.5f
            });

            yield return new WaitForSeconds(1f);

            // The first valid long press during hint help ends it and records IsHintHelp false in
            // progress.
            if(IsHintHelpOn) {

                PopupManager.Me.HidePopup();
                GUtility.Me.PProgress.IsHintHelp = false;
                IsHintHelpOn = false;
                StopHand();
            }

            yield return new WaitForSeconds(0.5f);
        } else { // This means Error
            StartCoroutine(ShakeObject(node.transform, 0.5f));
        }

        yield break;
    }

    // sort the finger-connected same-number neighbour Node
    public List<Node> GetSameNodeByRecursion(Node clickedNode, List<Node> list) {
        // Check what node we have and merge accordigly
        List<IEmptyCell> neighbours = grid.GetNeighboursPlusSign(clickedNode.cell);
        // Depth-first flood fill over equal scores: the node is added once, then each equal
        // neighbour not yet in the list is added and expanded in turn. The list is filled in
        // place; recursion depth grows with cluster size, and each Contains check is linear in the
        // list.
        List<Node> totalNeighboursByCurrentNode = new List<Node>();
        for(int i = 0; i < neighbours.Count; i++) {
            // Every neighbour cell must hold a node; an empty slot gives null, and x.score then
            // throws.
            totalNeighboursByCurrentNode.Add(GetNode(neighbours[i].index));
        }

        int numberOfMatchedNeighbour = totalNeighboursByCurrentNode.Count(x => x.score == clickedNode.score);

        if(!list.Contains(clickedNode)) {
            list.Add(clickedNode);
        }

        if(numberOfMatchedNeighbour > 0) {
            List<Node> matchedNodes = totalNeighboursByCurrentNode.Where(x => x.score == clickedNode.score).ToList();

            for(int i = 0; i < matchedNodes.Count; i++) {
                Node node = matchedNodes[i];
                if(!list.Contains(node)) {
                    list.Add(node);
                    GetSameNodeByRecursion(node, list);
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Scans every cell; the board must be full, because each slot is expanded. Any cluster of two
    /// or more means a move exists. With none, the remove power is offered if enough
    /// power-removable cells exist and coins cover twice LastRemoveTileCost; otherwise the game
    /// ends.
    /// </summary>
    public void CheckForGameOver() {
        int r = grid.maxRow, c = grid.maxColumn;
        List<Node> nodesForScore = new List<Node>();
        isAnyMoveAvailable = false;
        for(int x = 0; x < r; x++) {
            for(int y = 0; y < c; y++) {
                nodesForScore.Clear();
                // Each cell starts from a cleared list, so every member of a cluster repeats the
                // same search; only whether any cluster exists matters here.
                nodesForScore = GetSameNodeByRecursion(nodes[x, y], nodesForScore);
                if(nodesForScore.Count > 1) {
                    isAnyMoveAvailable = true;
                }
            }
        }
        isCheckedGameOver = false;
        if(!isAnyMoveAvailable) {
            bool cellsAvailToRemove = CheckCellsAvailForRemove(true);
            // The same doubled price the popup shows, e.g. a stored cost of 40 needs 80 coins.
            int removeCellCost = GUtility.Me.PMode.LastRemoveTileCost * 2;

            if(cellsAvailToRemove && GUtility.Me.PProgress.Coins >= removeCellCost) {
                isCheckedGameOver = true;
                cost = (GUtility.Me.PMode.LastRemoveTileCost * 2).ToString("n0", GUtility.Me.Locale);
                PopupMessages.Me.PowerUseBeforeGameOver(cost, GUtility.Me.EMode.RemoveTileCount);
            } else {
                MyDebug.Log("cellsAvailToRemove: " + cellsAvailToRemove + ", removeCellCost: " + removeCellCost);
                GameOver();
            }
        }
    }

    /// <summary>
    /// time is the duration in seconds: rate = 1/time moves _time from 0 to 1. The angle is
    /// cos(20·_time) × 57.3 × 0.5, about ±28.6°, clamped to ±15°, so the node rocks about three
    /// times and rests at the clamp for much of each swing. The rotation is zeroed at the end.
    /// </summary>
    private IEnumerator ShakeObject(Transform t, float time) {
        OneShotSFXManager.Me.Play(NoMatchClip, false);

        float _time = 0.0f;
        float rate = 1.0f / time;
        while(_time < 1.0f) {
            float AngleAmount = Mathf.Cos(_time * 4.0f * 5.0f) * (180.0f / Mathf.PI) * 0.5f;
            AngleAmount = Mathf.Clamp(AngleAmount, -15f, 15f);
            t.localRotation = Quaternion.Euler(0, 0, AngleAmount);
            yield return 0;
            _time += Time.deltaTime * rate;
        }
        yield return 0;
        t.localRotation = Quaternion.Euler(Vector3.zero);
    }

    /// <summary>
    /// Forgets the last number dealt, so the next draw is free to be any value.
    /// </summary>
    public void Reset() {
        lastGeneratedNum = 0;
    }

    /// <summary>
    /// Draws from the shuffled bag, refilling it when empty. Up to 10 random picks try to differ
    /// from the previous number; if all 10 match, the repeat is kept. The chosen value is removed
    /// once, so each fill deals its counts exactly before the next refill.
    /// </summary>
    public int GetNextNumber() {
        if(randomGeneratedNumber.Count == 0) {
            FillListWithRandomNumber();
        }

        int number = 0;
        int _attempt = 10;
        while(_attempt > 0) {
            number = Engine.Utility.Random(randomGeneratedNumber);
            _attempt--;
            // Setting -1 ends the loop at once with this number.
            if(number != lastGeneratedNum) _attempt = -1;
        }

        lastGeneratedNum = number;

        randomGeneratedNumber.Remove(number);

        return number;
    }

    /// <summary>
    /// Rebuilds the bag from numberInfo plus score bonuses: above 1024 one 32 is added, and above
    /// 2048 one 64 as well, so a score of 3000 adds both. The score is read only at refill time, so
    /// the bonuses appear once the current bag runs out.
    /// </summary>
    public void FillListWithRandomNumber() {
        // Copy the array to work on original values
        m_numberInfo = numberInfo.ToList();

        int curScore = 0;
        if(GUtility.Me.IsModeBaseGame) {
            curScore = GUtility.Me.PMode.Score;
        } else {
            curScore = GUtility.Me.PProgress.Score;
        }

        if(curScore > 1024) m_numberInfo.Add(new NumberDataInfo() { number = 32, count = 1 });

        if(curScore > 2048) m_numberInfo.Add(new NumberDataInfo() { number = 64, count = 1 });

        // Clear Prev data.
        randomGeneratedNumber.Clear();
        // populate with value
        for(int i = 0; i < m_numberInfo.Count; i++) {
            int count = m_numberInfo[i].count;
            int val = m_numberInfo[i].number;
            for(int j = 0; j < count; j++) {
                randomGeneratedNumber.Add(val);
            }
        }
        // Suffle Random generated number list 
        Engine.GameEngine.Shuffle(randomGeneratedNumber);
    }

    #region Suggestion Methods
    /// <summary>
    /// Gets the match node for suggestion. Return matching list only biger then 2
    /// </summary>
    /// <returns>The match node for suggestion.</returns>
    public List<List<Node>> GetMatchingNodeForSuggestion() {
        // We should not found record on gameover, in progress moves
        if(!GPLogic.Me.IsTapAllow) {
            // null means input is blocked; when nothing matches, callers get an empty list
            // instead.
            return null;
        }

        // Each cluster is found again from every one of its members, so a cluster of three appears
        // three times in the result.
        List<List<Node>> totalMatching = new List<List<Node>>(); // this return list of list
        List<Node> oneTimeMatching = new List<Node>(); // this hold one matching cluster

        totalMatching = new List<List<Node>>();

        Node n;
        for(int x = 0; x < GPLogic.Me.grid.maxRow; x++) {
            for(int y = 0; y < GPLogic.Me.grid.maxColumn; y++) {
                n = GPLogic.Me.GetNode(new GridIndex(x, y));
                if(n != null) {
                    oneTimeMatching = new List<Node>();
                    oneTimeMatching = GPLogic.Me.GetSameNodeByRecursion(n, oneTimeMatching); // Need to check how many neiber have same number
                    if(oneTimeMatching.Count > 1) {
                        totalMatching.Add(oneTimeMatching);
                    }
                }
            }
        }

        return totalMatching;
    }
    #endregion Suggestion Methods

    #region Tutorial Helper Methods
    /// <summary>
    /// Three tap steps aimed at fixed grid indices, run in list order by TutorialNextStep, followed
    /// by loading the fixed board.
    /// </summary>
    private void PrepareTutorial() {
        tutorialSteps = new List<TutorialStep>() {
            new TutorialStep() {
                Message2Show = "Tap a number that\nis connected to one or\nmore of its kind",
                HideMessageAfter = -1,
                CharSize = 0.011,
                Node4Step = new GridIndex(1, 2),
                StepType = TutorialStepTypes.NormalTap
            },

            new TutorialStep() {
                Message2Show = "The numbers double\nin value every time\nthey join",
                HideMessageAfter = -1,
                CharSize = 0.011,
                Node4Step = new GridIndex(0, 2),
                StepType = TutorialStepTypes.NormalTap
            },

            new TutorialStep() {
                Message2Show = "Click on 32 to join all\nconnected 32's and\ntry to create bonus\nnumber 512",
                HideMessageAfter = -1,
                CharSize = 0.011,
                Node4Step = new GridIndex(1, 2),
                StepType = TutorialStepTypes.NormalTap
            }
        };

        FillGridWithSavedData(TUTORIAL);
    }

    private void GotoNextStep() { // Another wrapper for Goto next Step based on coroutine
        StartCoroutine(TutorialNextStep());
    }

    /// <summary>
    /// Advances to the next step; past the last one it waits a second and starts TutorialCompleted
    /// by name. Otherwise input stays disabled while the hand shrinks and the step's message shows,
    /// then the hand starts tapping near the target node and input returns.
    /// </summary>
    private IEnumerator TutorialNextStep() {
        CommandManager.FireCommand(new DisableInputCommand());

        StopHand();

        tutStepIdx++;
        // Tutorial completed
        if(tutStepIdx >= tutorialSteps.Count) {
            yield return new WaitForSeconds(1);
            StartCoroutine("TutorialCompleted");
            yield break;
        }

        PopupManager.Me.HidePopup();
        curTutStep = tutorialSteps[tutStepIdx];
        float autohide = curTutStep.HideMessageAfter;

        // From the second step on, the hand shrinks before moving, so the wait is longer than on
        // the first step.
        if(tutStepIdx > 0) {
            iTween.Stop(MenuManager.Me.Hand.gameObject);
            iTween.ScaleTo(MenuManager.Me.Hand.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "islocal", true, "easeType", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.34f);
        } else {
            yield return new WaitForSeconds(0.14f);
        }

        if(!string.IsNullOrEmpty(curTutStep.Message2Show)) {
            PopupManager.Me.ShowPopup(curTutStep.Message2Show, ButtonSchemes.None, PopupLocations.Top, autohide, curTutStep.CharSize);
        }

        Node hc = GetNode(curTutStep.Node4Step);

        // The offset puts the hand slightly right of and below the node's centre.
        Vector3 hpos = hc.transform.position + new Vector3(0.2f, -0.3f, 0);

        ch = StartCoroutine(ClickHelp(hpos));

        CommandManager.FireCommand(new EnableInputCommand());
    }

    /// <summary>
    /// Stops the hand loop stored by TutorialNextStep or ShowHintHelp and shrinks the hand to zero;
    /// the hand object stays active.
    /// </summary>
    private void StopHand() {
        MyDebug.Log("Stop Hand Called");
        if(ch != null) StopCoroutine(ch);

        iTween.Stop(MenuManager.Me.Hand.gameObject, true);
        iTween.ScaleTo(MenuManager.Me.Hand.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "islocal", true, "easeType", iTween.EaseType.linear));
    }

    /// <summary>
    /// Marks the node's cell as the one whose long press completes hint help, shows the instruction
    /// popup, and starts the tapping-hand loop over that node.
    /// </summary>
    public void ShowHintHelp(Node node) { // For Hint Help
        hintHelpIndex = node.cell.index;
        IsHintHelpOn = true;
        PopupManager.Me.ShowPopup("Click and hold for while\nto know projected\nscore for the number\nand connected chain", ButtonSchemes.None, PopupLocations.Top, -1f, 0.011);
        Vector3 hpos = node.transform.position + new Vector3(0.2f, -0.3f, 0);
        MenuManager.Me.Hand.gameObject.SetActive(true);
        ch = StartCoroutine(ClickHelp(hpos));
    }

    /// <summary>
    /// Taps are rejected during the three-second intro, because isTutorialStarted stays false until
    /// the wait ends.
    /// </summary>
    private IEnumerator StartTutorial() {
        MyDebug.Log("Gameplay Tutorial Called");
        isTutorialStarted = false;

        tutStepIdx = -1;
        MenuManager.Me.Hand.gameObject.SetActive(true);
        GUtility.Me.ChangeCam(MenuManager.Me.Hand.gameObject, HUDCam, GPCam);
        PopupMessages.Me.TutorialStartMessage();

        yield return StartCoroutine(Engine.GameEngine.Wait(3f));
        isTutorialStarted = true;
        StartCoroutine(TutorialNextStep());
    }

    /// <summary>
    /// Runs only if the tutorial is still marked started. Clearing the tutorial flag in progress
    /// and saving means later restarts build normal boards.
    /// </summary>
    private IEnumerator TutorialCompleted() {
        if(!isTutorialStarted) yield break;

        MyDebug.Log("Tutorial Completed Started");
        StartCoroutine("HideTutorial");
        yield return StartCoroutine(Engine.GameEngine.Wait(2f));

        PopupMessages.Me.TutorailCompleteMessage();
        GUtility.Me.PProgress.IsGPTutorial = false;
        isTutorialStarted = false;
        GUtility.Me.SavePProgres();

        MenuManager.Me.ShowGameplayBannerAds();
    }

    /// <summary>
    /// Restores Time.timeScale to 1, and the hand tween ignores time scale, so hiding works even if
    /// time was stopped; the hand and help objects are deactivated after 0.1 s.
    /// </summary>
    private IEnumerator HideTutorial() {
        MyDebug.Log("Hide Tutorial Started");
        isTutorialStarted = false;

        StopCoroutine("StartTutorial");
        StopCoroutine("DoubleClickHelp");
        Time.timeScale = 1f;

        iTween.Stop(GPHelpParent);
        iTween.ScaleTo(GPHelpParent, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "easeType", iTween.EaseType.linear));
        iTween.ScaleTo(MenuManager.Me.Hand.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "islocal", true, "ignoretimescale", true, "easeType", iTween.EaseType.linear));

        yield return StartCoroutine(Engine.GameEngine.Wait(0.1f));

        iTween.Stop(MenuManager.Me.Hand.gameObject);

        MenuManager.Me.Hand.gameObject.SetActive(false);
        GPHelpParent.SetActive(false);
    }

    /// <summary>
    /// Loops until stopped: grow over 0.3 s, then shrink to 0.8 over 0.1 s, giving one tap about
    /// every 0.81 s.
    /// </summary>
    private IEnumerator ClickHelp(Vector3 targetPos) {
        MenuManager.Me.Hand.position = targetPos + new Vector3(0, 0, -1f);
        while(true) {
            iTween.ScaleTo(MenuManager.Me.Hand.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.one));
            yield return new WaitForSeconds(0.31f);
            iTween.ScaleTo(MenuManager.Me.Hand.gameObject, iTween.Hash("time", 0.1f, "scale", Vector3.one * 0.8f));
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// A double-tap loop of about 1.01 s per cycle; HideTutorial stops it by name.
    /// </summary>
    private IEnumerator DoubleClickHelp(Vector3 targetPos) {
        MenuManager.Me.Hand.position = targetPos + new Vector3(0, 0, -1f);
        while(true) {
            iTween.ScaleTo(MenuManager.Me.Hand.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.one * 1.2f));
            yield return new WaitForSeconds(0.31f);
            iTween.ScaleTo(MenuManager.Me.Hand.gameObject, iTween.Hash("time", 0.1f, "scale", Vector3.one));
            yield return new WaitForSeconds(0.1f);
            iTween.ScaleTo(MenuManager.Me.Hand.gameObject, iTween.Hash("time", 0.1f, "scale", Vector3.one * 1.2f));
            yield return new WaitForSeconds(0.1f);
            iTween.ScaleTo(MenuManager.Me.Hand.gameObject, iTween.Hash("time", 0.1f, "scale", Vector3.one));
            yield return new WaitForSeconds(0.5f);
        }
    }
    #endregion Tutorial Helper Methods



    #region Node Power For Remove Cells And Swap Cells Methods

    /// <summary>
    /// Builds a readable list of scores: [2, 4] gives "2, 4, ", Trim drops the trailing space and
    /// Trim(',') the comma, leaving "2, 4".
    /// </summary>
    private void MakeRTileString(bool isForPower = false) {
        rtiles = string.Empty;
        if(!isForPower) {
            GUtility.Me.EMode.RemoveableTiles.ForEach((int o) => { rtiles = rtiles + o + ", "; });
        } else {
            GUtility.Me.EMode.RemoveableTilesPower.ForEach((int o) => { rtiles = rtiles + o + ", "; });
        }

        rtiles = rtiles.Trim();
        rtiles = rtiles.Trim(',');
    }

    /// <summary>
    /// Collects every present node whose score is in the normal or the power removable list.
    /// </summary>
    private List<Node> GetClearableTile(bool isForPower = false) {
        List<Node> availCells = new List<Node>();
        for(int r = 0; r < grid.maxRow; r++) {
            for(int c = 0; c < grid.maxColumn; c++) {
                if(nodes[r, c] == null) {
                    continue;
                }
                // Because if we recursivly calling it then it will bring all removable tiles.
                if(!isForPower) {
                    if(GUtility.Me.EMode.RemoveableTiles.Contains(nodes[r, c].score)) {
                        availCells.Add(nodes[r, c]);
                    }
                } else {
                    if(GUtility.Me.EMode.RemoveableTilesPower.Contains(nodes[r, c].score)) {
                        availCells.Add(nodes[r, c]);
                    }
                }
            }
        }
        return availCells;
    }

    /// <summary>
    /// True when at least RemoveTileCount candidates exist, which also lets ClearFewTiles' random
    /// loop pick that many distinct nodes and finish; on false the list is emptied.
    /// </summary>
    private bool CheckCellsAvailForRemove(bool isForPower = false) {
        clearableTiles = GetClearableTile(isForPower);

        if(clearableTiles.Count < GUtility.Me.EMode.RemoveTileCount) {
            clearableTiles.Clear(); // Dont need any more so just make it ready for new / Or maybe unlocked
            return false;
        }

        return true;
    }

    /// <summary>
    /// Blocked in multiplayer and during the tutorial. It checks the normal removable list, while
    /// the game-over offer checks the power list.
    /// </summary>
    private IEnumerator ShowRemovePower(ButtonEventArgs args) {
        if(GUtility.Me.EMode.IsMultiplayer || isTutorialStarted) yield break;

        StopSuggstion(); // Stop suggestion before showing power

        if(!CheckCellsAvailForRemove()) {
            MakeRTileString();
            PopupMessages.Me.NotEnoughTileToRemove(rtiles);
            yield break;
        }

        cost = (GUtility.Me.PMode.LastRemoveTileCost * 2).ToString("n0", GUtility.Me.Locale);

        popupTitle = string.Format(rTilePowerTitle, GUtility.Me.EMode.RemoveTileCount);
        PopupMessages.Me.RemoveCellPowerMessage(popupTitle, cost, GUtility.Me.EMode.RemoveTileCount);
    }

    /// <summary>
    /// The charge is twice LastRemoveTileCost. When coins fall short the store origin is recorded,
    /// so a later coin purchase can lead back to this power.
    /// </summary>
    private void UseRemoveTilePower() {
        if(GUtility.Me.PProgress.Coins < GUtility.Me.PMode.LastRemoveTileCost * 2) {
            GUtility.Me.StoreVia = StoreOrigan.RemoveCellPower;
            GUtility.Me.NotEnoughCoin();
            MyDebug.Log("Alert Change " + GUtility.Me.Alert + "Remove cells Power");
        } else {
            ClearFewTiles();
        }
    }

    private void ClearFewTiles() {
        MyDebug.Log("Remove Few Cells Called");
        MenuManager.Me.ShowGameplayBannerAds();

        CommandManager.FireCommand(new DisableInputCommand());

        CommandManager.FireCommand(new CallFunctionCommand(StopSuggstion));

        // Charges twice the stored cost and then doubles the stored value, so prices climb: stored
        // 50 charges 100 and becomes 100, and the next use charges 200.
        GUtility.Me.AddInCoin(GUtility.Me.PMode.LastRemoveTileCost * -2);
        GUtility.Me.PMode.LastRemoveTileCost *= 2;

        // Select random cells to remove
        List<Node> cellToRemove = new List<Node>();
        int selCount = 0;
        // Picks random candidates, retrying duplicates, until RemoveTileCount distinct nodes are
        // chosen.
        while(selCount < GUtility.Me.EMode.RemoveTileCount) {
            int x = UnityEngine.Random.Range(0, clearableTiles.Count);
            if(cellToRemove.Contains(clearableTiles[x])) continue;
            cellToRemove.Add(clearableTiles[x]);
            selCount++;
        }

        List<IEmptyCell> emptyCells = ConvertToCell(cellToRemove);

        // Nodes leave the array and go back to the pool right away; only the particles and the
        // refill run through commands.
        for(int i = 0; i < cellToRemove.Count; i++) {
            RemoveNode(cellToRemove[i].index);
        }

        OneShotSFXManager.Me.Play(NodeRemoveClip, false);
        CommandManager.FireCommand(new RemoveNodesParticlesCommand() { cells = emptyCells });

        CommandManager.FireCommand(new MoveUpperNodeToEmptySpace() { emptySpaceNode = emptyCells });
        CommandManager.FireCommand(new CreateNewNodeForEmptySpaceCommand());
        CommandManager.FireCommand(new MoveNodesToIndexPositionCommand());

        CommandManager.FireCommand(new CallFunctionCommand(GenDataNSave));

        // Runs after the save that just pushed an undo entry, so the history ends up empty.
        CommandManager.FireCommand(new CallFunctionCommand(ClearUndo));

        CommandManager.FireCommand(new CallFunctionCommand(CheckForGameOver));
        CommandManager.FireCommand(new EnableInputCommand());
        CommandManager.FireCommand(new CallFunctionCommand(StopSuggstion));
    }

    private void ShowSwapPower() {

        // Same blocks as the remove power; no cell check is needed before offering a swap.
        if(GUtility.Me.EMode.IsMultiplayer || isTutorialStarted) return;

        StopSuggstion(); // Stop suggestion before showing power

        cost = (GUtility.Me.PMode.LastSwapTileCost * 2).ToString("n0", GUtility.Me.Locale);
        PopupMessages.Me.SwapCellPowerMessage(cost);
    }

    private void CheckSwapPower() {
        // The same doubled-price test as the remove power, with its own store origin.
        if(GUtility.Me.PProgress.Coins < GUtility.Me.PMode.LastSwapTileCost * 2) {
            GUtility.Me.StoreVia = StoreOrigan.SwapCellPower;
            GUtility.Me.NotEnoughCoin();
            MyDebug.Log("Alert Change " + GUtility.Me.Alert + "Switch Cell Power");
        } else {
            StartSwapPower();
        }
    }

    /// <summary>
    /// Charges on entering swap mode, before any cell is chosen, and doubles the stored cost like
    /// the remove power. Suggestions stay off until UseSwapPower finishes.
    /// </summary>
    private void StartSwapPower() {
        AdsMCG.Me.HideBannerAds();

        Suggestion.Me.isGiveSuggestion = false;

        GUtility.Me.AddInCoin(GUtility.Me.PMode.LastSwapTileCost * -2);
        GUtility.Me.PMode.LastSwapTileCost *= 2;

        cellToSwap = new List<GridIndex>();
        StopSuggstion();
        PopupMessages.Me.SwapPowerSelectFirstCellMessage();

        IsSwapPowerOn = true;
    }


    /// <summary>
    /// Animates the two nodes into each other's local positions. It then swaps only their scores
    /// and snaps each transform back to its own cell, so the nodes keep their grid slots and the
    /// array needs no update.
    /// </summary>
    private IEnumerator UseSwapPower() {
        IsTapAllow = false;
        CommandManager.FireCommand(new CallFunctionCommand(StopSuggstion));

        MenuManager.Me.ShowGameplayBannerAds();

        GameObject g = ObjectPoolManager.GetPrefab(2);

        Node n1 = GetNode(cellToSwap[0]);
        Node n2 = GetNode(cellToSwap[1]);

        fPoint = n1.transform.localPosition;
        sPoint = n2.transform.localPosition;

        n1.ResetScale(true);
        n2.ResetScale(true);

        yield return new WaitForSeconds(0.24f);

        swapTileTrail01 = ObjectPoolManager.Spawn(g, n1.transform, new Vector3(0, 0, -1));
        swapTileTrail02 = ObjectPoolManager.Spawn(g, n2.transform, new Vector3(0, 0, -1));

        OneShotSFXManager.Me.Play(NodeSwapClip, false);

        iTween.MoveTo(n1.gameObject,
            iTween.Hash("x", sPoint.x, "y", sPoint.y, "time", 0.5f, "isLocal", true, "easeType", iTween.EaseType.linear));
        iTween.MoveTo(n2.gameObject,
            iTween.Hash("x", fPoint.x, "y", fPoint.y, "time", 0.5f, "isLocal", true, "easeType", iTween.EaseType.linear));

        // Slightly longer than the 0.5 s move tweens, so they have finished first.
        yield return new WaitForSeconds(0.54f);

        fVal = n1.score;
        sVal = n2.score;

        // Only the values change hands; the node objects and their indices stay put.
        n1.score = sVal;
        n2.score = fVal;

        if(swapTileTrail01) UnityEngine.Object.Destroy(swapTileTrail01);
        if(swapTileTrail02) UnityEngine.Object.Destroy(swapTileTrail02);

        n1.transform.position = grid.GridToNodePosition(cellToSwap[0]);
        n2.transform.position = grid.GridToNodePosition(cellToSwap[1]);

        IsSwapPowerOn = false;
        cellToSwap = new List<GridIndex>(); // recreating index for next time use

        MenuManager.Me.ShowGameplayBannerAds();

        yield return new WaitForSeconds(0.2f);
        IsTapAllow = true;

        Suggestion.Me.isGiveSuggestion = true;
        Suggestion.Me.lastClickNodeTime = Time.time;

        GenDataNSave();
        StopSuggstion();

        CheckForGameOver();
    }

    /// <summary>
    /// Drives cell selection while swap mode is on; the first tap marks a cell and pumps it.
    /// </summary>
    private void SwapPowerUP(GridIndex index) {
        Node selectedTile = GetNode(index);
        AdsMCG.Me.HideBannerAds();

        if(cellToSwap.Count <= 0) {
            MyDebug.Log("First Cell Added");

            cellToSwap.Add(index);

            selectedTile.Pump();

            PopupMessages.Me.SwapPowerSelectSecondCellMessage();

            swapTileSelect01 = ObjectPoolManager.Spawn(ObjectPoolManager.GetPrefab(1), selectedTile.transform, new UnityEngine.Vector3(0, 0, -1));
            swapTileSelect01.layer = 8;
        } else {
            if(cellToSwap.Count > 0) {
                // Tapping the first cell again deselects it; any other cell becomes the second
                // selection.
                if(cellToSwap[0].Equals(index)) {
                    MyDebug.Log("First Cell removed");
                    cellToSwap.RemoveAt(0);
                    if(swapTileSelect01) UnityEngine.Object.Destroy(swapTileSelect01);
                    PopupMessages.Me.SwapPowerSelectFirstCellMessage();

                    selectedTile.ResetScale(true);
                } else if(!cellToSwap[0].Equals(index)) {
                    if(swapTileSelect01) UnityEngine.Object.Destroy(swapTileSelect01);
                    MyDebug.Log("Second Cell Added");
                    cellToSwap.Add(index);

                    // hide text
                    PopupManager.Me.HidePopup();

                    selectedTile.Pump();
                }
            }
        }

        // A second selection starts the swap at once.
        if(cellToSwap.Count == 2) {
            MyDebug.Log("Start Swicth Power");
            StartCoroutine(UseSwapPower());
        }
    }
    #endregion Node Power For Remove Cells And Swap Cells Methods

    private void FreeContinueSucessEListner() {
        StartCoroutine(ContinueGame());
    }

    private void FreeLevelSucessEListner(string lvlName) {
    }

    /// <summary>
    /// Amounts beyond int range wrap under C#'s default unchecked conversion.
    /// </summary>
    private void FreeCashSucessEListner(string currency, long amount) {
        GUtility.Me.AddInCoin((int)amount);
    }

    /// <summary>
    /// Returns to a power only when the product id contains "coinpack" and the store origin's name
    /// contains "Power".
    /// </summary>
    private void InAppSucessfullEListner(string inAppID) {
        GUtility.Me.Alert = AlertType.None;

        MyDebug.Log("Alert Change " + GUtility.Me.Alert + " InApp Scuess: " + inAppID);

        if(inAppID.Contains("coinpack") && GUtility.Me.StoreVia.ToString().Contains("Power"))
            StartCoroutine(CheckEnoughCoin4Power());
    }

    private void PopupClicked(string button) {
        StartCoroutine(PopupClickRevived(button));
    }

    /// <summary>
    /// Looks up the doubled price of the power that sent the player to the store; an origin that
    /// matches none leaves the cost at 0. With enough coins Alert becomes Continue4Power, so the
    /// next popup click runs ExecuteContinue4Power.
    /// </summary>
    private IEnumerator CheckEnoughCoin4Power() {
        if(GUtility.Me.StoreVia.ToString().Contains("Power")) {
            yield return new WaitForSeconds(0f);
            int powerCost = 0; string power = string.Empty;
            if(GUtility.Me.StoreVia.Equals(StoreOrigan.RemoveCellPower)) {
                powerCost = GUtility.Me.PMode.LastRemoveTileCost * 2;
                power = "remove cells";
            } else if(GUtility.Me.StoreVia.Equals(StoreOrigan.SwapCellPower)) {
                powerCost = GUtility.Me.PMode.LastSwapTileCost * 2;
                power = "swap cell";
            } else if(GUtility.Me.StoreVia.Equals(StoreOrigan.UndoPower)) {
                powerCost = GUtility.Me.PMode.LastUndoCost * 2;
                power = "undo";
            }

            if(GUtility.Me.PProgress.Coins < powerCost) {
                PopupMessages.Me.StillNotEnoughCoinForPowerMessage();
            } else {
                GUtility.Me.Alert = AlertType.Continue4Power;
                MyDebug.Log("Alert Change " + GUtility.Me.Alert + " Check Enoungh Coin");
                PopupMessages.Me.EnoughCoinToUsePowerMessage(power);
            }
        }
    }

    /// <summary>
    /// Only "yes" with a remove or swap origin uses the power; every path then clears Alert and
    /// StoreVia.
    /// </summary>
    private IEnumerator ExecuteContinue4Power(string button) {
        if(button.Equals("yes") && GUtility.Me.StoreVia.Equals(StoreOrigan.RemoveCellPower)) {
            yield return StartCoroutine(Engine.GameEngine.Wait(0f));
            MyDebug.Log("Using Remove cell Power when returning from store");
            ClearFewTiles();
        } else if(button.Equals("yes") && GUtility.Me.StoreVia.Equals(StoreOrigan.SwapCellPower)) {
            yield return StartCoroutine(Engine.GameEngine.Wait(0f));
            MyDebug.Log("Using Swap cell Power when returning from store");
            StartSwapPower();
        }

        GUtility.Me.Alert = AlertType.None;
        GUtility.Me.StoreVia = StoreOrigan.None;
    }

    /// <summary>
    /// Handles a popup button in stages: a pending alert first, then a declined game-over offer,
    /// then "yes" on power popups. Any button other than "yes" on the tutorial-complete popup
    /// starts a new game in the current mode. PopupType is reset to Normal at the end.
    /// </summary>
    private IEnumerator PopupClickRevived(string button) {
        MyDebug.Log("Popup Button Clicked: " + button + " - AlertType: " + GUtility.Me.Alert);
        if(!GUtility.Me.Alert.Equals(AlertType.None)) {
            switch(GUtility.Me.Alert) {
                case AlertType.NotEnoughCoin:
                    Engine.GameEngine.CurrentLayer = Menus.Gameplay;
                    if(button.Equals("yes")) {
                        NotificationCentre.Me.PostNotification(new Engine.Notification(this, "OpenStoreMenu", new ButtonEventArgs()));
                    } else {
                        GUtility.Me.StoreVia = StoreOrigan.None;
                    }
                    break;
                case AlertType.Continue4Power:
                    // Leaves the store before running the power.
                    yield return StartCoroutine(MenuManager.Me.GoBack());
                    yield return StartCoroutine(Engine.GameEngine.Wait(0.04f));
                    StartCoroutine(ExecuteContinue4Power(button));
                    break;
            }

            GUtility.Me.Alert = AlertType.None;
            MyDebug.Log("Alert Change " + GUtility.Me.Alert + ", Aleart Click end");
        }

        MyDebug.Log("button " + button + ", PopupType: " + PopupManager.Me.PopupType + ", isMove: " + isAnyMoveAvailable);
        // Declining the remove power offered at game over ends the game. Declining the same offer
        // opened from its button does not, because isCheckedGameOver is false then.
        if(button == "no" && !isAnyMoveAvailable && isCheckedGameOver) {
            switch(PopupManager.Me.PopupType) {
                case PopupTypes.RemoveTilePower:
                    GameOver();
                    break;
            }
        }

        // A short wait lets the popup close before the power runs.
        if(button == "yes") {
            switch(PopupManager.Me.PopupType) {
                case PopupTypes.RemoveTilePower:
                    yield return StartCoroutine(Engine.GameEngine.Wait(0.2f));
                    UseRemoveTilePower();
                    break;
                case PopupTypes.SwitchTilePower:
                    yield return StartCoroutine(Engine.GameEngine.Wait(0.2f));
                    CheckSwapPower();
                    break;
            }
        } else if(PopupManager.Me.PopupType.Equals(PopupTypes.TutorialComplete)) {
            MyDebug.Log("Tutoral End. Startting new Game");
            string modeID = ((int)GUtility.Me.GameMode).ToString();
            StartGame(new ButtonEventArgs(data: modeID));
        }

        PopupManager.Me.PopupType = PopupTypes.Normal;
    }

    /// <summary>
    /// Does nothing when no burst prefab is set.
    /// </summary>
    public void CreateSparkFountaionBrust(Vector3 pos, Vector3 localEulerAngles, Color sparkColor) {
        if(MSOnPSManager.Me.SparkFountaionBrust == null) return;

        GameObject sparkFount = Instantiate(MSOnPSManager.Me.SparkFountaionBrust);

        sparkFount.layer = 8;
        sparkFount.transform.localPosition = pos;
        sparkFount.transform.localEulerAngles = localEulerAngles;
        sparkFount.SetActive(true);
        ParticleSystem ps = sparkFount.GetComponent<ParticleSystem>();
        if(ps != null) {
            ps.startColor = sparkColor;
            ps.Play();
        }


    }

    /// <summary>
    /// The reset notification is posted while the clouds are still active; they are deactivated
    /// only at the end of the frame.
    /// </summary>
    IEnumerator StopClouds() {
        NotificationCentre.Me.PostNotification(this, "ResetCouldToInitPos");
        yield return new WaitForEndOfFrame();
        CloudParents.SetActive(false);
    }

    void StartClouds() {
        CloudParents.SetActive(true);
    }

    #region Snow Particle System
    /// <summary>
    /// Alternates on and off through Invoke. Integer Range excludes its max, so snow runs 20–29 s
    /// and pauses 10–14 s, repeating until the invokes are cancelled.
    /// </summary>
    void StartSnowParticle() {
        SnowParticle.Play();
        Invoke("StopSnowParticle", UnityEngine.Random.Range(20, 30));
    }

    void StopSnowParticle() {
        SnowParticle.Stop();
        Invoke("StartSnowParticle", UnityEngine.Random.Range(10, 15));
    }
    #endregion

    #region Score Give/Counter Methods
    /// <summary>
    /// No score is added while the tutorial is running.
    /// </summary>
    public void AddInScore(int value) {
        if(GPLogic.Me.isTutorialStarted) return;

        if(GUtility.Me.IsModeBaseGame) {
            GUtility.Me.PMode.Score += value;
        } else {
            GUtility.Me.PProgress.Score += value;
        }
    }
    #endregion

    /// <summary>
    /// Maps a tracked length to a camera size. With CamOrthoSize (20, 23), OrthoSizeAtLength (5,
    /// 15) and length 10: 10 − 5 = 5, the size range is 3, (10 − 5) / 10 = 0.5, 1 − 0.5 = 0.5, so
    /// the size is 20 + 1.5 = 21.5. Lengths of 15 or more clamp to 23.
    /// </summary>
    public void ResizeCamera(float lengthOfCar) {
        isResiseCamera = true;

        if(lengthOfCar > OrthoSizeAtLength.x) {
            lengthOfCar -= OrthoSizeAtLength.x;

            camSizeDiff = CamOrthoSize.y - CamOrthoSize.x;
            pcarLengthDif = OrthoSizeAtLength.y - OrthoSizeAtLength.x;
            pcarLengthDif = (pcarLengthDif - lengthOfCar) / pcarLengthDif;
            pcarLengthDif = 1 - Mathf.Clamp01(pcarLengthDif);

            newCamSize = CamOrthoSize.x + (camSizeDiff * pcarLengthDif);
        } else {
            // At or below the start length the target falls back to the rest size. ResetCameraSize
            // clears the flag, so Update stops easing and the iTween animation takes over.
            if(isResiseCamera) {
                newCamSize = CamOrthoSize.x;
                ResetCameraSize();
            }
        }
    }

    /// <summary>
    /// Tweens from the current size to the rest size over 0.1 s, ignoring time scale; iTween calls
    /// UpdateCameraSize and CamSizeReseted by name.
    /// </summary>
    public void ResetCameraSize() {
        isResiseCamera = false;

        iTween.ValueTo(gameObject, iTween.Hash("from", GPCam.orthographicSize, "to", CamOrthoSize.x,
            "time", 0.1f, "ignoretimescale", true, "easeType", iTween.EaseType.linear,
            "onupdate", "UpdateCameraSize",
            "onComplete", "CamSizeReseted"));
    }

    /// <summary>
    /// Called by iTween on each update of the ValueTo tween started in ResetCameraSize.
    /// </summary>
    private void UpdateCameraSize(float value) {
        GPCam.orthographicSize = value;
    }

    private void CamSizeReseted() {
        GPCam.orthographicSize = CamOrthoSize.x;
    }

    /// <summary>
    /// The halves use integer division of the Screen sizes, e.g. a height of 1921 gives 960.
    /// </summary>
    void DrawRect() {
        touchZone = new Rect();
        switch(TouchZoneType) {
            case ScreenTouchZoneType.FullScreen:
                xMin = 0;
                xMax = Screen.width;
                yMin = 0;
                yMax = Screen.height;
                break;
            case ScreenTouchZoneType.HalfBottom:
                xMin = 0;
                xMax = Screen.width;
                yMin = Screen.height / 2;
                yMax = Screen.height;
                break;
            case ScreenTouchZoneType.HalfTop:
                xMin = 0;
                xMax = Screen.width;
                yMin = 0;
                yMax = Screen.height / 2;
                break;
            case ScreenTouchZoneType.HalfLeft:
                xMin = 0;
                xMax = Screen.width / 2;
                yMin = 0;
                yMax = Screen.height;
                break;
            case ScreenTouchZoneType.HalfRight:
                xMin = Screen.width / 2;
                xMax = Screen.width;
                yMin = 0;
                yMax = Screen.height;
                break;
            case ScreenTouchZoneType.BottomLeftCorner:
                xMin = 0;
                xMax = Screen.width / 2;
                yMin = Screen.height / 2;
                yMax = Screen.height;
                break;
            case ScreenTouchZoneType.BottomRightCorner:
                xMin = Screen.width / 2;
                xMax = Screen.width;
                yMin = Screen.height / 2;
                yMax = Screen.height;
                break;
            case ScreenTouchZoneType.TopLeftCorner:
                xMin = 0;
                xMax = Screen.width / 2;
                yMin = 0;
                yMax = Screen.height / 2;
                break;
            case ScreenTouchZoneType.TopRightCorner:
                xMin = Screen.width / 2;
                xMax = Screen.width;
                yMin = 0;
                yMax = Screen.height / 2;
                break;
        }

        touchZone.xMin = xMin;
        touchZone.xMax = xMax;
        touchZone.yMin = yMin;
        touchZone.yMax = yMax;

        // Chosen fresh on each rebuild, so the zone follows the banner appearing or disappearing.
        touchZoneBorder = AdsMCG.Me.IsBannerAdOnScreen ? TouchZoneBorderWBanner : TouchZoneBorderNoBanner;

        if(BorderBase == TouchZoneBorderBase.RectSize) {
            // The border is a percentage of the zone (RectSize) or of the screen (ScreenSize):
            // with Left 10 on a 1080-wide full-screen zone, xMin moves in by 108 pixels.
            touchZone.xMin = touchZone.xMin + (touchZone.width * (touchZoneBorder.Left / 100f));
            touchZone.xMax = touchZone.xMax - (touchZone.width * (touchZoneBorder.Right / 100f));
            touchZone.yMin = touchZone.yMin + (touchZone.height * (touchZoneBorder.Top / 100f));
            touchZone.yMax = touchZone.yMax - (touchZone.height * (touchZoneBorder.Bottom / 100f));
        } else if(BorderBase == TouchZoneBorderBase.ScreenSize) {
            touchZone.xMin = touchZone.xMin + (Screen.width * (touchZoneBorder.Left / 100f));
            touchZone.xMax = touchZone.xMax - (Screen.width * (touchZoneBorder.Right / 100f));
            touchZone.yMin = touchZone.yMin + (Screen.height * (touchZoneBorder.Top / 100f));
            touchZone.yMax = touchZone.yMax - (Screen.height * (touchZoneBorder.Bottom / 100f));
        }
    }
}
