/*
 * Acts as the game's shared service object: it loads and saves the player's progress, merges
 * editor-configured modes into it, and routes UI requests to ads, sharing, leaderboards, alerts
 * and tween effects. Awake registers notification observers, applies screen, frame-rate and
 * quality settings, and loads PProgress from the "Settings" file. Start then completes launch work
 * in order: it merges modes, fills in a guest identity, picks the video reward, builds the share
 * texts, checks the app version, and finally loads NextScene or starts the menu system. Progress
 * is written back on pause, on quit and after most changes that alter PProgress. The state fields
 * Alert and FreeContent record which request is pending, so later alert and ad callbacks know how
 * to respond.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using IxlaVel.Gaming.Engine;

public partial class GUtility : Singleton<GUtility> {

	
	public const string APP_FB_IMAGE_SHORT_URL = "";
	public const string FB_PAGE_URL = "";
	public const string FB_APP_LINK = "";
	public const string APPNAME = "Number Blast";
	public const string STORE_SHORT_URL = "https://goo.gl/F0jX2D";
	public const string STORE_LONG_URL = "https://play.google.com/store/apps/details?id=com.altanor.numberblast";
	public const string BEST_SCORE_FMT = "{0}";
	public const string REVIEW_TITLE = "Like this game?";
	public const string REVIEW_TEXT = "We'll love to hear your feedback!";
	public const string LOW_NET_SPEED = "Your internet speed is low.\n\nYou might won't get\n100% game experince.";
	public const string CHECK_NET_SPEED = "Checking your internet speed.\n\nIt will take a few moments.";
    /// <summary>
    /// Store links that BestGames opens; the index comes from the button's Data string.
    /// </summary>
    public readonly string[] BEST_SELLER = {"market://details?id=com.altanor.flawless",
                                            "market://details?id=com.altanor.crossword",
                                            "market://details?id=com.altanor.bankit"};
	
    /// <summary>
    /// Which kind of share was last started; ShareGame and ShareHighscore set it before sharing.
    /// </summary>
    [HideInInspector]
    public ShareMode CShareMode = ShareMode.None;

    [HideInInspector]
    public string GoToMenu = string.Empty;

    [HideInInspector]
    public string LastMenu = string.Empty;

    /// <summary>
    /// Pending alert kind; AlertButtonClicked reads it to interpret a button press and clears it
    /// only for the cases it handles.
    /// </summary>
    [HideInInspector]
    public AlertType Alert = AlertType.None;

    /// <summary>
    /// Set to Splash in Start; OnApplicationPause reads it so background-return ads skip the
    /// Gameplay and Pause states.
    /// </summary>
    [HideInInspector]
    public GamePlayState GameStatus = GamePlayState.Intermediate;
	
	/// <summary>
	/// The two in-app events are raised through OnInAppFail and OnInAppSucess with the product sku;
	/// with no subscribers, nothing happens.
	/// </summary>
	public event InAppEventHandler InAppFailEvent;

	public event InAppEventHandler InAppSucessEvent;

	public void OnInAppFail(string sku) {
		
		if(InAppFailEvent != null) {
			
			InAppFailEvent(sku);
			
		}
		
	}
	
	public void OnInAppSucess(string sku) {
		
		if(InAppSucessEvent != null) {
			
			InAppSucessEvent(sku);
			
		}
		
	}
	
	/// <summary>
	/// Reward events raised by AdsSuccess after a rewarded ad, chosen by the pending FreeContent
	/// value.
	/// </summary>
	public event FreeContinueSucessEventHandler FreeContinueSucess;

	public event FreeLevelSucessEventHandler FreeLevelSucess;

	public event FreeCashSucessEventHandler FreeCashSucess;
	
	public void OnFreeContinueSucess() {
		
		if(FreeContinueSucess != null) {
			
			FreeContinueSucess();
			
		}
		
	}
	
	public void OnFreeLevelSucess(string lvlName) {
		
		if(FreeLevelSucess != null) {
			
			FreeLevelSucess(lvlName);
			
		}
		
	}
	
	public void OnFreeCashSucess(string currency, long amount) {
		
		if(FreeCashSucess != null) {
			
			FreeCashSucess(currency, amount);
			
		}
		
	}
	
	/// <summary>
	/// Written by CheckInternetSpeed in KB/s, for comparison with MinNetSpeedKBps.
	/// </summary>
	[HideInInspector]
	public double NetSpeedKBps;
	
	/// <summary>
	/// Set in Awake and compared in Start with the saved version to detect an update.
	/// </summary>
	public float AppVersion { get; private set; }
	
	public string Platform { get; private set; }

	public System.Globalization.CultureInfo Locale;
	
	[Space(5)]
	[Range(40, 100)]
	public double MinNetSpeedKBps = 48;
	
	[Range(5, 60)]
	public int ScreenTimeOutForMenu = 10;
	
	/// <summary>
	/// Used both to encrypt on save and to decrypt on load.
	/// </summary>
	public string EncryptionKey = string.Empty;

	/// <summary>
	/// Affects saving only; LoadPProgres decides whether to decrypt by the file's content, so files
	/// saved either way can still be read.
	/// </summary>
	public bool IsEncryptDataFile;

	/// <summary>
	/// The player's saved progress, replaced as a whole by LoadPProgres or GeDefaultProgress; most
	/// methods here read or change it and then call SavePProgres.
	/// </summary>
	[HideInInspector]
	public PlayerPrefrence PProgress;
	
	[Space(5)]
	public string NextScene = string.Empty;
	
	/// <summary>
	/// Pools from which share messages are drawn without repeats; they refill from the text arrays
	/// when empty.
	/// </summary>
	private System.Collections.Generic.List<string> highScoreShareMessage = new System.Collections.Generic.List<string>();

	private System.Collections.Generic.List<string> gameShareMess = new System.Collections.Generic.List<string>();
	
	/// <summary>
	/// Built in Start, so the share methods need Start to have run before they are used.
	/// </summary>
	private string[] gameShareText;

	private string[] highScoreShareText;
	
	/// <summary>
	/// Loading progress here, before Start, is what lets Start's UpdateModeInfo and CheckFBIDnName
	/// work on the saved data.
	/// </summary>
	void Awake() {
		
		GUtility.Me = this;
		
		Platform = "Android";
		
		AppVersion = 2f;

		// Most of these names match methods of this class, such as HoverInPopEffect and ShareGame,
		// so buttons can reach them by name through the notification centre.
		NotificationCentre.Me.AddObserver(this, "HoverInPopEffect");

		NotificationCentre.Me.AddObserver(this, "HoverOutPopEffect");

		NotificationCentre.Me.AddObserver(this, "RotateObjConti");

		NotificationCentre.Me.AddObserver(this, "StopRotatingObj");

		NotificationCentre.Me.AddObserver(this, "ResetRotatingObj");

		NotificationCentre.Me.AddObserver(this, "RotateToObjPartial");

		NotificationCentre.Me.AddObserver(this, "RotateByObjPartial");

		NotificationCentre.Me.AddObserver(this, "RotateByObjAsSyncEffect");
		
		NotificationCentre.Me.AddObserver(this, "CallAdsForFreeContinue");

		NotificationCentre.Me.AddObserver(this, "CallAdsForFreeLevel");
		
		NotificationCentre.Me.AddObserver(this, "CallAdsForFreeCash");
		
		NotificationCentre.Me.AddObserver(this, "AdsSuccess");

		NotificationCentre.Me.AddObserver(this, "AdsFail");

		NotificationCentre.Me.AddObserver(this, "ShareGame");

		NotificationCentre.Me.AddObserver(this, "ShareHighscore");
		
		NotificationCentre.Me.AddObserver(this, "ShowLeaderboard");

		NotificationCentre.Me.AddObserver(this, "RemoveAds");

		NotificationCentre.Me.AddObserver(this, "BestGames");

		NotificationCentre.Me.AddObserver(this, "FacebookPage");

		NotificationCentre.Me.AddObserver(this, "GoToHome");
		
		Screen.sleepTimeout = ScreenTimeOutForMenu;

		Application.targetFrameRate = 60;
		
		// Sets the starting point for the back-from-background ad timer, so no such ad appears
		// until BGAdsSecAfter seconds after launch.
		LastBGAddShown = DateTime.UtcNow;

		SetQuality();
		
		LoadPProgres();
		
		Locale = GameEngine.GetCultureBasedLocale("en-US");

	}
	
	/// <summary>
	/// Each step depends on the one before it: modes merge into the loaded progress, the guest
	/// identity is filled in before the first leaderboard sign-in, and the next scene loads only
	/// after a one-second wait.
	/// </summary>
	IEnumerator Start () {
		
		GameStatus = GamePlayState.Splash;

		SetAndroidAleartTheme();
		
		UpdateModeInfo();
		
		SavePProgres();
		
		yield return new WaitForEndOfFrame();

		CheckFBIDnName();
		
		yield return new WaitForEndOfFrame();

		// With the default of 0 for AndVideoReward, the Android values are used; only a negative
		// Android value falls back to the iOS fields.
		if (AndVideoReward >= 0) {
			VideoReward = AndVideoReward;
		} else {
			VideoReward = IOSVideoReward;
		}

		if (AndVideoRewardTime >= 0) {
			VideoRewardTime = AndVideoRewardTime;
		} else {
			VideoRewardTime = IOSVideoRewardTime;
		}

		SendLaunchInfo();
		
		// Spaces are removed from APPNAME so the name forms a single hashtag.
		gameShareText = new string[]{
			"Download #" + APPNAME.Replace(" ", string.Empty) + ", it's really #amazing #mobile #game",
			"You ever played #" + APPNAME.Replace(" ", string.Empty) + "? you will #love this #mobile #game",
			"I loves #" + APPNAME.Replace(" ", string.Empty) + " #mobile #game, Try it now"
		};
		
		// Each entry keeps a {0} placeholder, which ShareHighscore fills with the best score.
		highScoreShareText = new string[]{
			
            "I just scored \"{0}\" in #" + APPNAME.Replace(" ", string.Empty) + "#game, can you beat my score?",
			"I make \"{0}\" feet long car in #game #" + APPNAME.Replace(" ", string.Empty)
		};
		
		// A version stored in PlayerPrefs takes precedence over the one in the progress file.
		if(PlayerPrefs.HasKey("AppVersion")) {
			PProgress.AppVersion = PlayerPrefs.GetInt("AppVersion", 0);
		}
		
		MyDebug.Log(PProgress.AppVersion + " " + PlayerPrefs.HasKey("AppVersion"));

		// Any difference from the build's AppVersion, whether up or down, resets the review flags
		// through UpdateVersion.
		if(!PProgress.AppVersion.Equals(AppVersion)) {
			MyDebug.Log("Updating App version");
			
			UpdateVersion();
		}

		BGSound.Me.AudioPlayBG(0);

		GoogleTracking.Me.SendGoogleEvent("User Action", "Game Launch", "Game Start");

		// The count is only saved by the next SavePProgres call, for example on pause or quit.
		PProgress.GameLaunchCount++;
		
		// OnApplicationPause does nothing until this flag is set.
		isGameStarted = true;
		
		// Passing true skips the connection popup, so a silent sign-in attempt happens at launch.
		StartLeaderboard(true);
		
		yield return StartCoroutine(GameEngine.Wait(1f));

		if (!string.IsNullOrEmpty(NextScene)) {
			SceneManager.LoadScene (NextScene);
		} else {
			MenuManager.Me.StartMenuSystem();
		}
	
	}

	/// <summary>
	/// Alert and review callbacks are attached only while the object is enabled, and OnDisable
	/// removes the same four handlers.
	/// </summary>
	void OnEnable() {
        Prime31.EtceteraAndroidManager.alertButtonClickedEvent += AlertButtonClicked;

		Prime31.EtceteraAndroidManager.askForReviewWillOpenMarketEvent += ReviewWillOpenMarketEvent;
		
		Prime31.EtceteraAndroidManager.askForReviewRemindMeLaterEvent += ReviewRemindMeLaterEvent;
		
		Prime31.EtceteraAndroidManager.askForReviewDontAskAgainEvent += ReviewDontAskAgainEvent;
	}

	void OnDisable() {
        Prime31.EtceteraAndroidManager.alertButtonClickedEvent -= AlertButtonClicked;

		Prime31.EtceteraAndroidManager.askForReviewWillOpenMarketEvent -= ReviewWillOpenMarketEvent;

		Prime31.EtceteraAndroidManager.askForReviewRemindMeLaterEvent -= ReviewRemindMeLaterEvent;
		
		Prime31.EtceteraAndroidManager.askForReviewDontAskAgainEvent -= ReviewDontAskAgainEvent;
	}
	
	/// <summary>
	/// On pause, progress is saved; on resume, an ad is shown only outside gameplay and pause, and
	/// only once BGAdsSecAfter seconds have passed since LastBGAddShown.
	/// </summary>
	void OnApplicationPause(bool isPaused) {
		
		if(!isGameStarted) return;
		
		if(isPaused) {
			
			SavePProgres();
			
		} else {
			
			if(!GameStatus.Equals(GamePlayState.Gameplay)

			   && !GameStatus.Equals(GamePlayState.Pause)

			   && DateTime.UtcNow > LastBGAddShown.AddSeconds(BGAdsSecAfter)) {

				MyDebug.Log("Last BackFromBG Call at: " + LastBGAddShown.ToString("O") + " " + DateTime.UtcNow.ToString("O"));
				
				AdsMCG.Me.ShowAds("BackFromBG");
				
			}
			
		}
		
	}
	
	void OnApplicationQuit() {
		
		SavePProgres();
		
	}

	/// <summary>
	/// Clears the rated and never-ask flags and resets the review prompt, so players are asked
	/// again after an update, then stores the new version.
	/// </summary>
	void UpdateVersion() {
		
		PProgress.IsNeverReview = false;

		PProgress.IsRated = false;
		
		Prime31.EtceteraAndroid.resetAskForReview();
		
		PProgress.AppVersion = AppVersion;

		SavePProgres();
		
	}
	
	public void SendLaunchInfo(){
	}

	/// <summary>
	/// Serializes PProgress to XML, optionally encrypts it, and writes it under the name
	/// "Settings"; any exception is logged and then quits the application.
	/// </summary>
	public bool SavePProgres() {
		
		bool isProgressSaved;
		
		try {
			
			string fileData = GameEngine.Serialize(typeof(PlayerPrefrence), PProgress, SerializationType.XML);

			if(IsEncryptDataFile) {
				
				fileData = Encryption.Encrypt(fileData, EncryptionKey);
				
			}
			
			isProgressSaved = GameEngine.SavePlayerData("Settings", fileData);

		} catch (Exception e) {
			
			Debug.LogError(e.Message + '\n' + e.Data);

			isProgressSaved = false;

			Application.Quit();
		}
		
		return isProgressSaved;
		
	}

	/// <summary>
	/// Content that does not begin with the XML header is treated as encrypted and decrypted with
	/// EncryptionKey. Missing, empty, undeserializable or failing data is replaced by fresh
	/// defaults through GeDefaultProgress. Returns true only when saved data was actually loaded.
	/// </summary>
	public bool LoadPProgres() {
		
		bool isProgressLoaded = false;
		
		bool isDataPresent;
		
		string loadedData = string.Empty;
		
		try {
			
			isDataPresent = GameEngine.LoadPlayerData("Settings", ref loadedData);

			if(isDataPresent && !string.IsNullOrEmpty(loadedData) && !loadedData.StartsWith("<?xml")) {
				
				loadedData = Encryption.Decrypt(loadedData, EncryptionKey);
				
			}
			
			if(isDataPresent && !string.IsNullOrEmpty(loadedData)) {

				PlayerPrefrence da = (PlayerPrefrence)GameEngine.Deserialize(typeof(PlayerPrefrence), loadedData, SerializationType.XML);
				
				if(da != null) {
					
					PProgress = da;
					
					// Drops the reference to the raw file text once it has been parsed.
					loadedData = string.Empty;
					
					isProgressLoaded = true;
					
				} else {
					
					Debug.Log("GUtility::LoadPlayerPreferenes => currepted data found");
					
					GeDefaultProgress();

				}

			} else {
				
				Debug.Log("GUtility::LoadPlayerPreferenes => Data not found");
				
				GeDefaultProgress();
				
			}

		} catch (Exception e) {
			
			Debug.LogError(e.Message + '\n' + e.Data);
			
			GeDefaultProgress();
			
			isProgressLoaded = false;
			
		}
		
		return isProgressLoaded;
		
	}
	
	/// <summary>
	/// Merges the editor's Modes list into the saved modes. Inactive editor modes are skipped. A
	/// mode is matched by ModeName, and achievements by IOSID; on a match, the listed configuration
	/// fields are overwritten, and unmatched achievements or modes are added as copies. Saved modes
	/// with no editor counterpart stay unchanged.
	/// </summary>
	private void UpdateModeInfo() {

        if (PProgress.Modes == null) PProgress.Modes = new List<Mode>();

		foreach (Mode i in Modes) {

			MyDebug.Log("Editor Mode: " + i.ModeName);

			if(!i.IsModeActive) continue;

			bool isOfflineModeFound = false;

			foreach (Mode j in PProgress.Modes) {

				if(j.ModeName != i.ModeName) continue;

				isOfflineModeFound = true;

				foreach (Achievement k in i.Achievements) {
					
					bool isAchivementFound = false;
					
					foreach (Achievement l in j.Achievements) {
						
						if(l.IOSID != k.IOSID) continue;
						
						isAchivementFound = true;
						
						l.AType = k.AType;
						
						l.AchiValue = k.AchiValue;
						
						l.SwarmID = k.SwarmID;
						
						l.GPGID = k.GPGID;
						
						l.Message = k.Message;
						
						l.AnalyticValue = k.AnalyticValue;
						
						l.PrefKey = k.PrefKey;
						
					}
					
					if(!isAchivementFound) {
						
						Achievement clonedAchievement = k.Copy();
						
						j.Achievements.Add(clonedAchievement);
						
					}
					
				}

			}

			if(!isOfflineModeFound) {
				
				PProgress.Modes.Add(i.Copy());
				
			}

		}

	}
	
	/// <summary>
	/// Replaces the progress with a new object and an empty mode list, then saves it at once, so
	/// the file exists for the next launch.
	/// </summary>
	private void GeDefaultProgress(){
        PProgress = new PlayerPrefrence();

        PProgress.Modes = new List<Mode>();

		SavePProgres();

		MyDebug.Log("GeDefaultProgress => Save Progress");
	}
	
	public event ScreenChangeEventHandler ScreenChangeEvent;

	public void OnScreenChange(string screenName, string status) {
		
		if(ScreenChangeEvent != null) {
			
			ScreenChangeEvent(screenName, status);
			
		}
		
	}
	
	/// <summary>
	/// Builds a 14-digit string from the current UTC time, seconds first, then minutes, hours, day,
	/// month and year.
	/// </summary>
	public string GetDummyID() {
		
		return string.Format("{0:ssmmHHddMMyyyy}",DateTime.UtcNow);
		
	}
	
	/// <summary>
	/// Fills only the empty name and ID fields with a "Guest_" name and a time-based ID; both come
	/// from one GetDummyID call, so the name and the ID share the same digits.
	/// </summary>
	public void CheckFBIDnName() {
		
		string dummyID = GetDummyID();
		
		string dummyName = "Guest_" + dummyID;

		PProgress.PlayerName = string.IsNullOrEmpty(PProgress.PlayerName) ? dummyName : PProgress.PlayerName;

		PProgress.PlayerID = string.IsNullOrEmpty(PProgress.PlayerID) ? dummyID : PProgress.PlayerID;

		PProgress.MyFBInfo.Name = string.IsNullOrEmpty(PProgress.MyFBInfo.Name) ? dummyName : PProgress.MyFBInfo.Name;

		PProgress.MyFBInfo.ID = string.IsNullOrEmpty(PProgress.MyFBInfo.ID) ? dummyID : PProgress.MyFBInfo.ID;
		
		SavePProgres();
		
	}
	
	/// <summary>
	/// Keeps one randomly chosen word whole and reduces the rest to an initial and a dot; empty
	/// words from doubled spaces are dropped. For "alpha beta gamma" with word 1 kept, the result
	/// is " a. beta g.", which is 11 characters and is returned with its leading space. Longer
	/// results are cut to 11 characters and trimmed.
	/// </summary>
	public string GetRandomShortName(string name) {
		
		string newName = name;
		
		string[] nameSections = newName.Split(new char[] {' '});
		
		if (nameSections.Length > 0) {
			
			int keptSection = UnityEngine.Random.Range(0, nameSections.Length);
			
			newName = string.Empty;
			
			for (int i = 0; i < nameSections.Length; i++)
				if (i == keptSection) {
					newName += " " + nameSections [i];
				} else if (nameSections [i].Length > 0) {
					newName += " " + GameEngine.Left(nameSections [i], 1) + ".";
				} 
			
		}
		
		newName = (newName.Length > 11) ? GameEngine.Left(newName, 11).Trim() : newName;

		return newName;
		
	}
	
	public void BestGames(ButtonEventArgs args) {
		
		if (!ShowInternetConnection())
			return;
		
		int bestSellerID = 0;
		
		// Unparsable data leaves bestSellerID at 0, which opens the first entry.
		int.TryParse(args.Data, out bestSellerID);
		
		MyDebug.Log("Best Seller ID: " + bestSellerID);
		
		// Only an upper bound is checked before indexing BEST_SELLER.
		if (bestSellerID < BEST_SELLER.Length) {
			
			MyDebug.Log("Best Seller URL: " + BEST_SELLER[bestSellerID]);

			Application.OpenURL(BEST_SELLER[bestSellerID]);
			
		}
		
	}
	
	/// <summary>
	/// Shuffle-bag draw: each message is used once before the pool refills, so no message repeats
	/// within one cycle.
	/// </summary>
	string GetRandomShareMessage() {
		
		if(gameShareMess.Count <= 0) {
			
			gameShareMess.Clear();
			
			gameShareMess.AddRange(gameShareText.ToArray());
			
		}
		
		int id = UnityEngine.Random.Range(0, gameShareMess.Count);
		
		var val = gameShareMess[id];
		
		gameShareMess.RemoveAt(id);
		
		return val;
		
	}
	
	/// <summary>
	/// The same shuffle-bag scheme, applied to the high-score texts.
	/// </summary>
	string GetRandomHighScoreShareMessage() {
		
		if(highScoreShareMessage.Count <= 0) {
			
			highScoreShareMessage.Clear();
			
			highScoreShareMessage.AddRange(highScoreShareText.ToArray());
			
		}
		
		int id = UnityEngine.Random.Range(0, highScoreShareMessage.Count);
		
		var val = highScoreShareMessage[id];
		
		highScoreShareMessage.RemoveAt(id);
		
		return val;
		
	}
	
	public void ShareGame(ButtonEventArgs args) {
		
		if (!ShowInternetConnection())
			return;
		
		MyDebug.Log("GUtility::ShareGame => Share to: " + args.Data);
		
		CShareMode = ShareMode.Game;
		
		var shareMessage = GetRandomShareMessage();
		
		MyDebug.Log(args.Data + ": Share is => " + shareMessage);
		
		// Only the "Native" target sends anything here; the text gets the store link appended and
		// is handed to the system share sheet.
		if(args.Data.Equals("Facebook")) {
			
		} else if (args.Data.Equals("Native")) {
			
			Prime31.EtceteraAndroid.shareWithNativeShareIntent(shareMessage + "\n" + STORE_SHORT_URL, string.Empty, "Share On");
			
		} else if (args.Data.Equals("Twitter")) {
			
		}
		
	}
	
	public void ShareHighscore(ButtonEventArgs args) {
		
		if (!ShowInternetConnection())
			return;
		
		MyDebug.Log("GUtility::ShareHighscore => Share to: " + args.Data);

		CShareMode = ShareMode.Highscore;

		var shareMessage = GetRandomHighScoreShareMessage();
		
		// Fills the {0} placeholder with the saved best score.
		var formattedShareMessage = string.Format(shareMessage, PProgress.BestScore);
		
		MyDebug.Log(args.Data + ": Share is => " + formattedShareMessage);
		
		if(args.Data.Equals("Facebook")) {
			
		} else if (args.Data.Equals("Native")) {
			
			Prime31.EtceteraAndroid.shareWithNativeShareIntent(formattedShareMessage + "\n" + STORE_SHORT_URL, string.Empty, "Share On");
			
		} else if(args.Data.Equals("Twitter")) {
			
		}
		
	}
	
	public void RemoveAds(ButtonEventArgs args) {
		
		if (!ShowInternetConnection())
			return;
		
		// Set before showing the dialog so AlertButtonClicked can tell this dialog's buttons apart
		// from others.
		Alert = AlertType.RemoveAds;
		
		MyDebug.Log("Alert Change " + Alert + "Remove Ads");
		
		ShowMessage("In Apps", "Remove Ads for $0.99 or Restore your purchase", new []{"Remove Ads", "Restore", "Cancel"});
		
	}
	
	/// <summary>
	/// Without a connection, a manual call shows the connection popup and stops, while autoStart
	/// goes on to authentication anyway. Already signed-in players are left as they are.
	/// </summary>
	public void StartLeaderboard(bool autoStart = false) {
		
		if(!GameEngine.IsInternetConnection() && !autoStart) {
			
			PopupMessages.Me.InternetConnectionMessgae();
			
			return;
			
		}
		
		if(!Prime31.PlayGameServices.isSignedIn()) {
			
			Prime31.PlayGameServices.authenticate();
			
		}
		
	}
	
	/// <summary>
	/// Leaderboard is an index into Leaderboards, and the Google Play Games ID at that index
	/// receives the score.
	/// </summary>
	public void ReportScore(int score, int leaderboard) {
		
		MyDebug.Log(string.Format("Report: {0} for {1}", score, Leaderboards[leaderboard].LBoardIOS));
		
		Prime31.PlayGameServices.submitScore(Leaderboards[leaderboard].LBoardGPGService, score, string.Empty);
		
	}
	
	public void ShowLeaderboard(ButtonEventArgs args) {
		
		MyDebug.Log("Show Leaderboard");
		
		// In a scene whose name starts with "GamePlay", the board for the current GameMode is
		// shown, so the Leaderboards order must follow the GameModes values. When not signed in, a
		// sign-in is started instead.
		if(Prime31.PlayGameServices.isSignedIn()) {

			if(SceneManager.GetActiveScene().name.StartsWith("GamePlay")) {
				
				MyDebug.LogWarning(Leaderboards[(int)GameMode].LBoardGPGService);
				
				Prime31.PlayGameServices.showLeaderboard(Leaderboards[(int)GameMode].LBoardGPGService);
				
			} else {
				
				Prime31.PlayGameServices.showLeaderboards();
				
			}
			
		} else {
			
			StartLeaderboard();
			
		}
		
	}
	
	public void ShowAchievemetns(ButtonEventArgs args) {
		
		MyDebug.Log("Show Achievements");
		
		if(Prime31.PlayGameServices.isSignedIn()) {
			
			Prime31.PlayGameServices.showAchievements();
			
		} else {
			
			StartLeaderboard();
			
		}
		
	}
	
	public void HighScore(ButtonEventArgs args) {
		
		ShowLeaderboard(args);
		
	}
	
	[HideInInspector]
	
	public GameModes GameMode;
	
	[HideInInspector]
	public int GameOverCount = 0;
	
	[HideInInspector]
	public int CoinEarned = 0;

	public List<Mode> Modes;

	[HideInInspector]
	public Mode PMode;

	[HideInInspector]
	public Mode EMode;
	
	[HideInInspector]
	public FreeContentType FreeContent;
	
	/// <summary>
	/// Data from the last free-level or free-cash button, passed on when the ad succeeds.
	/// </summary>
	private string FreeLelveNameOrID = string.Empty;
	
	/// <summary>
	/// Records the pending reward before the ad is shown, so AdsSuccess knows what to grant. With
	/// no ad available, AdsFail runs at once and shows the no-content popup.
	/// </summary>
	public void CallAdsForFreeContinue(ButtonEventArgs args) {
		
		FreeContent = FreeContentType.FreeContinue;
		
		if(AdsMCG.Me.IsAdsAvailable(FreeContent.ToString())) {
			
			AdsMCG.Me.ShowAds(FreeContent.ToString());

		} else {
			
			AdsFail(string.Empty);
			
		}
		
	}
	
	public void CallAdsForFreeLevel(ButtonEventArgs args) {
		
		FreeLelveNameOrID = args.Data;
		
		FreeContent = FreeContentType.FreeLevel;
		
		if(AdsMCG.Me.IsAdsAvailable(FreeContent.ToString())) {
			
			AdsMCG.Me.ShowAds(FreeContent.ToString());
			
		} else {
			
			AdsFail(string.Empty);
			
		}
		
	}
	
	public void CallAdsForFreeCash(ButtonEventArgs args) {

		FreeLelveNameOrID = args.Data;
		
		FreeContent = FreeContentType.FreeCash;

		if(AdsMCG.Me.IsAdsAvailable(FreeContent.ToString())) {
			
			AdsMCG.Me.ShowAds(FreeContent.ToString());
			
		} else {
			
			AdsFail(string.Empty);
			
		}
		
	}
	
	/// <summary>
	/// Raises the reward event that matches FreeContent, then clears it, so one ad grants its
	/// reward at most once. Free cash is paid as VideoReward coins.
	/// </summary>
	public void AdsSuccess(string provider) {
		
		switch (FreeContent) {
			
		case FreeContentType.FreeContinue:
			
			OnFreeContinueSucess();
			
			break;
			
		case FreeContentType.FreeLevel:
			
			OnFreeLevelSucess(FreeLelveNameOrID);

			break;
			
		case FreeContentType.FreeCash:
			
			OnFreeCashSucess("Coin", VideoReward);
			
			break;
			
		case FreeContentType.None:
			
			break;
			
		}
		
		FreeContent = FreeContentType.None;
		
	}
	
	/// <summary>
	/// The popup appears only while a reward request is pending; callbacks with nothing pending
	/// just reset the state.
	/// </summary>
	public void AdsFail(string provider) {
		
		if(!FreeContent.Equals(FreeContentType.None)) {
			
			PopupMessages.Me.NoFreeContentMessage();
			
		}
		
		FreeContent = FreeContentType.None;
		
	}

	[Header("Share Reward")]
	public int FBPageCoin = 0;

	public int FBShareCoin = 0;

	public int TWShareCoin = 0;

	public int TWFollowCoin = 0;

	public int NativeShareCoin = 0;
	
	[Header("Video Reward")]
	public int IOSVideoReward = 0;
	
	public int IOSVideoRewardTime = 0;
	
	[Space(5)]
	public int AndVideoReward = 0;
	
	public int AndVideoRewardTime = 0;
	
	[Header("Review Related Values")]
	public int ReviewCoin;

	public int ReviewAfterGame;
	
	/// <summary>
	/// Filled in Start from the Android or iOS fields.
	/// </summary>
	[HideInInspector]
	public int VideoReward = 0;
	
	[HideInInspector]
	public int VideoRewardTime = 0;
	
	[Header("Ads Related Values")]
	public bool IsBannerAd;

	public bool IsBannerAdDurinGamePlay;
	
	public bool IsBannerAdDuringMenus;

	[Range(1, 100)]
	public int AdEveryGameOver;
	
	[Range(1, 100)]
	public int AdAfterGameStart;

	/// <summary>
	/// Minimum number of seconds after LastBGAddShown before a back-from-background ad may show.
	/// </summary>
	public int BGAdsSecAfter;
	
	#region Player Progress =======================
	
	[Space(10)]
	public List<Leaderboard> Leaderboards;
	
	public List<Achievement> Achievements;
	
	public bool IsMiniMapInGame = false;
	
	public bool IsModeBaseGame = false;
	
	#endregion
	
	[HideInInspector]
	public bool isGameStarted = false;

	/// <summary>
	/// Start of the back-from-background ad timer, set in Awake.
	/// </summary>
	public DateTime LastBGAddShown;
	
	private static SpeedCheckResult scr;
	
	private double bps = 0;
	
	private double kBps = 0;
	
	private double mBps = 0;
	
	Gradient rendAbGrad = null;
	
	GradientColorKey[] rendAbGradCK = null;
	
	GradientAlphaKey[] rendAbGradAK = null;

    [HideInInspector]
    public StoreOrigan StoreVia;

    [HideInInspector]
	public Menus LastLayer;
	
	/// <summary>
	/// Waits one second, measures the speed, and converts bytes per second to KB/s and MB/s by
	/// dividing by 1024 each time; 49152 B/s gives 48 KB/s. NetSpeedKBps is updated even when the
	/// measurement is zero; the log line is written only for positive speeds.
	/// </summary>
	public IEnumerator CheckInternetSpeed() {

		yield return StartCoroutine(GameEngine.Wait(1f));

		scr = GameEngine.CheckSpeed(3);
		
		bps = scr.Speed;
		
		kBps = bps / 1024;
		
		mBps = kBps / 1024;
		
		NetSpeedKBps = kBps;
		
		if(scr.Speed > 0) {
			
			string speedLog = string.Format("Speed in B/s: {0}, KB/s: {1}, MB/s: {2}, Class: {3}\n", bps, kBps, mBps, scr.Class);

			Debug.Log(speedLog);
			
		}
		
	}
	
	#region general utility =======================
	
	/// <summary>
	/// Chooses a quality index from system memory: 512 MB or less gives 3, the range
	/// GameEngine.Between accepts gives 4, and 1024 MB or more otherwise gives 5. The index is
	/// clamped to the defined levels, so a project with four levels (0 to 3) gets 3 instead of 5.
	/// </summary>
	public void SetQuality() {
		
		MyDebug.Log("QualitySettingIndex: " + QualitySettings.GetQualityLevel());
		
		int deviceLavel = 3;
		
		if(SystemInfo.systemMemorySize <= 512) {
			
			deviceLavel = 3;

		} else if (GameEngine.Between(SystemInfo.systemMemorySize, 512, 1024)) {
			
			deviceLavel = 4;
			
		} else if (SystemInfo.systemMemorySize >= 1024) {
			
			deviceLavel = 5;
			
		}
		
		deviceLavel = Mathf.Clamp(deviceLavel, 0, QualitySettings.names.Length - 1);
		
		MyDebug.Log("QualitySettingIndex: " + deviceLavel);
		
		QualitySettings.SetQualityLevel(deviceLavel);
		
	}
	
	/// <summary>
	/// Blends the two colours with a two-key gradient and samples its midpoint; sky (0,0,1) and
	/// ground (1,0,0) give (0.5,0,0.5). Both alpha keys are 1, so the result is opaque.
	/// </summary>
	public Color GetAmbientEquatorColor(Color skyColor, Color groundColor) {
		
		rendAbGrad = new Gradient();
		
		rendAbGradCK = new GradientColorKey[2];
		
		rendAbGradCK[0].color = skyColor;
		
		rendAbGradCK[0].time = 0.0F;
		
		rendAbGradCK[1].color = groundColor;
		
		rendAbGradCK[1].time = 1.0F;
		
		rendAbGradAK = new GradientAlphaKey[2];
		
		rendAbGradAK[0].alpha = 1.0F;
		
		rendAbGradAK[0].time = 0.0F;
		
		rendAbGradAK[1].alpha = 1.0F;
		
		rendAbGradAK[1].time = 1.0F;
		
		rendAbGrad.SetKeys(rendAbGradCK, rendAbGradAK);
		
		return rendAbGrad.Evaluate(0.5F);
		
	}
	
	public void UpdateAmbiant(Color ambientSkyColor, Color ambientGroundColor, Color ambientEquatorColor) {
		
		RenderSettings.ambientSkyColor = ambientSkyColor;
		
		RenderSettings.ambientGroundColor = ambientGroundColor;
		
		RenderSettings.ambientEquatorColor = ambientEquatorColor;
		
	}
	
	/// <summary>
	/// Derives the equator colour as the midpoint of the sky and ground colours, then applies all
	/// three.
	/// </summary>
	public void UpdateAmbiant(Color ambientSkyColor, Color ambientGroundColor) {
		
		var ambientEquatorColor = GetAmbientEquatorColor(ambientSkyColor, ambientGroundColor);
		
		UpdateAmbiant(ambientSkyColor, ambientGroundColor, ambientEquatorColor);
		
	}
	
	/// <summary>
	/// Returns the connection state and shows the connection popup when offline; the share, store
	/// and ads buttons return early on false.
	/// </summary>
	public bool ShowInternetConnection() {
		
		bool isCon = GameEngine.IsInternetConnection();
		
		if(!isCon) {
			
			PopupMessages.Me.InternetConnectionMessgae();
			
		}
		
		return isCon;
		
	}
	
	/// <summary>
	/// Saves right away, so coins are stored even if the app is killed later.
	/// </summary>
	public void AddInCoin(int value) {
		
		MyDebug.Log("Adding Coins");
		
		PProgress.Coins += value;
		
		SavePProgres();
		
		MyDebug.Log("Coins saved");
		
	}
	
	public void NotEnoughCoin() {
		
		Alert = AlertType.NotEnoughCoin;
		
		PopupMessages.Me.NotEnoughCoinMesssage();
		
	}
	
	#endregion
	
	#region Alert ================================
	
	public void ShowMessage(string title, string message) {
		
		ShowMessage(title, message, new []{"Close"});
		
	}
	
	/// <summary>
	/// An empty title becomes APPNAME and a null or empty button list becomes a single "Close".
	/// With one button a single-button alert is shown; with two or more, the first two are passed
	/// to the alert.
	/// </summary>
	public void ShowMessage(string title, string message, string[] buttons) {
		
		if(string.IsNullOrEmpty(title)) {
			
			title = APPNAME;
			
		}
		
		if(buttons == null || buttons.Length <= 0) {
			
			buttons = new string[]{"Close"};
			
		}
		
		if(buttons.Length == 1) {
			
            Prime31.EtceteraAndroid.showAlert(title, message, buttons[0]);
			
		} else if (buttons.Length >= 2) {
			
            Prime31.EtceteraAndroid.showAlert(title, message, buttons[0], buttons[1]);
			
		}
		
		MyDebug.Log(title + "\n\n" + message);
		
	}
	
	public void SetAndroidAleartTheme() {
		
		Prime31.EtceteraAndroid.setAlertDialogTheme(5);
		
	}
	
	/// <summary>
	/// Returns without prompting once the player has rated or has chosen never to be asked.
	/// </summary>
	public void AskForReview(ButtonEventArgs args) {
		
		if (PProgress.IsRated || PProgress.IsNeverReview) {
			
			return;
			
		}
		
		Prime31.EtceteraAndroid.askForReviewSetButtonTitles("Next time", "Don't ask me again", "Sure!");
		
		Prime31.EtceteraAndroid.askForReviewNow(REVIEW_TITLE, REVIEW_TEXT, false);
		
	}
	
	public void ShowProgressDialog(string title = "", string message = "") {
		
		Prime31.EtceteraAndroid.showProgressDialog(title, message);
		
	}
	
	public void HideProgressDialog() {
		
		Prime31.EtceteraAndroid.hideProgressDialog();
		
	}
	
	#region Android Alert CallBack ==============
	
	/// <summary>
	/// Interprets the pressed button by the pending Alert. For RemoveAds, "Remove Ads" starts the
	/// purchase of item "0" and "Restore" restores purchases. For GPGClicked, it opens leaderboards
	/// or achievements. Unknown alert types return early and keep Alert unchanged; handled ones
	/// reset it to None.
	/// </summary>
	void AlertButtonClicked(String text) {
		
		switch (Alert) {
			
		case AlertType.RemoveAds:
			
			if(text.Equals("Remove Ads")) {
				
				InAppManager.Me.PurchaseItem(new ButtonEventArgs(this, "0", this.gameObject));
				
			}
			
			if(text.Equals("Restore")) {
				
				InAppManager.Me.RestorePurchase();
				
			}
			
			break;
			
		case AlertType.GPGClicked:
			
			if(text.Equals("Leaderboards")) {
				
				if(SceneManager.GetActiveScene().name.StartsWith("GamePlay")) {
					
					MyDebug.LogWarning(Leaderboards[(int)GameMode].LBoardGPGService);
					
					Prime31.PlayGameServices.showLeaderboard(Leaderboards[(int)GameMode].LBoardGPGService);
					
				} else {
					
					Prime31.PlayGameServices.showLeaderboards();
					
				}
				
			} else if(text.Equals("Achievements")) {
				
				Prime31.PlayGameServices.showAchievements();
				
			}
			
			break;
			
		default:
			
			return;
			
		}
		
		
		Alert = AlertType.None;
		
		MyDebug.Log("Alert Change " + Alert + ", Aleart Click end");
		
	}
	
	/// <summary>
	/// Marks the game as rated and pays ReviewCoin; AddInCoin's save also stores the rated flag.
	/// </summary>
	private void ReviewWillOpenMarketEvent() {
		
		MyDebug.Log("GUtility::ReviewWillOpenMarketEvent => Cache not Interstitialed");
		
		PProgress.IsRated = true;
		
		AddInCoin(ReviewCoin);
		
	}
	
	private void ReviewRemindMeLaterEvent() {
		
		MyDebug.Log("GUtility::ReviewRemindMeLaterEvent => Cache not Interstitialed");
		
	}
	
	/// <summary>
	/// Saves at once so the opt-out holds even if the app is closed before the next save.
	/// </summary>
	private void ReviewDontAskAgainEvent() {
		
		MyDebug.Log("GUtility::ReviewDontAskAgainEvent => Cache not Interstitialed");

		PProgress.IsNeverReview = true;
		
		SavePProgres();
		
	}

	void RemotePushReceived(Prime31.JsonObject obj) {

		// Pushes that arrive while a scene whose name starts with "MainMenu" is active are
		// ignored.
		if(SceneManager.GetActiveScene().name.StartsWith("MainMenu")) return;
		
		MyDebug.Log("Push notification recevied, checking data");
		
		if(obj != null) {
			
			if(obj.ContainsKey("action")) {
				
				var jPayload = (Prime31.JsonObject)obj["action"];
				
				// Both keys must be present, but only "method" is read and compared in lower case.
				if(jPayload.ContainsKey("type") && jPayload.ContainsKey("method")) {
					
					var messageType = jPayload["method"].ToString().ToLower();
					
					switch(messageType) {
						
					case "challenge":

                        break;

					case "response":
						
						break;
						
					default:
						
						break;
						
					}
					
				} else {
					
					MyDebug.Log("Push Notification has wrong data");
					
				}

			} else {

				MyDebug.Log("Push Notification has not action information");

			}
			
		} else {
			
			MyDebug.Log("Push Notification doesn't have any data");
			
		}
		
	}
	
	#endregion

	#endregion
	
	#region  Animations and Unique =================

    [Space(5)]
    public GameObject FakeTint = null;
	public SpriteAnimationB FakeLoading = null;

    [Space(5)]
    public FadeGroup FadeObject;

    /// <summary>
    /// Moves the object into the other camera's space through viewport coordinates, so it keeps the
    /// same on-screen position, then moves it to that camera's layer.
    /// </summary>
    public void ChangeCam(GameObject obj2ChngCam, Camera fromCam, Camera toCam) {
		
		Vector3 tmp = fromCam.WorldToViewportPoint (obj2ChngCam.transform.position);
		
		tmp = toCam.ViewportToWorldPoint (tmp);
		
		obj2ChngCam.transform.position = tmp;
		
		GameEngine.ChangeLayer(obj2ChngCam.transform, toCam.gameObject.layer, true);
		
	}
	
	public void Fade(GameObject menu, float toVal, float time = 1f) {
		
		iTween.ColorTo(menu, iTween.Hash("a", toVal, "includechildren", true, "time", time));
		
	}
	
	public void MoveY(GameObject obj, float yPos, float moveTime) {
		
		iTween.MoveTo(obj, iTween.Hash("y", yPos, "time", moveTime, "ignoretimescale", true, "easeType", iTween.EaseType.linear));
		
	}
	
	/// <summary>
	/// Stopping the current tweens first keeps an earlier scale tween from fighting the new elastic
	/// one.
	/// </summary>
	public void PunchObject(GameObject g, float x, float y, float time) {
		
		iTween.Stop(g);
		
		iTween.ScaleTo(g, iTween.Hash("x", x, "y", y, "time", time, "easeType", iTween.EaseType.easeOutElastic));
		
	}
	
	/// <summary>
	/// Draws a random value from a pool that refills from baseUniqueList when empty, never
	/// returning lastitem twice in a row; the value is removed and stored as the new lastitem. A
	/// draw that hits lastitem is retried, and the call throws on the 11th attempt, for example
	/// when the pool holds only the last item.
	/// </summary>
	public int GetUniqueIndex(ref List<int> uniqueFromList, ref List<int> baseUniqueList, ref int lastitem) {
		
		int idCount = 0;
		
		while (true) {
			
			idCount++;
			
			if(idCount > 10) {
				
				MyDebug.Log("Item avail in list: " + uniqueFromList.Count);
				
				uniqueFromList.ForEach(o => MyDebug.Log(o));
				
				throw new Exception("Out of try to get Unique id");
				
			}
			
			if(uniqueFromList == null) {
				
				uniqueFromList = new List<int>();

			}
			
			if(uniqueFromList.Count <= 0) {
				
				uniqueFromList.Clear();
				
				uniqueFromList.AddRange(baseUniqueList.ToArray());
				
			}
			
			int rand = UnityEngine.Random.Range(0, uniqueFromList.Count);
			
			var val = uniqueFromList[rand];
			
			if(val.Equals(lastitem)) {
				
				continue;
				
			}
			
			uniqueFromList.RemoveAt(rand);
			
			lastitem = val;
			
			return val;
			
		}

	}
	
	/// <summary>
	/// Rebuilds the list as 0 to length-1; length 3 gives {0,1,2}, and a length of 0 or less leaves
	/// it empty.
	/// </summary>
	public void FillIndex(ref List<int> baseUniqueList, int length) {
		
		if(baseUniqueList == null) {
			
			baseUniqueList = new List<int>();
			
		}
		
		baseUniqueList.Clear();
		
		for (int i = 0; i < length; i++) {
			
			baseUniqueList.Add(i);
			
		}
		
	}

	/// <summary>
	/// Cancels any pending deactivation first, so a fade-in right after a fade-out stays visible.
	/// </summary>
	public void FadeInFakeTint(float time = 1f) {

		CancelInvoke("DeactiveFakeTint");

		FakeTint.SetActive(true);
		
		iTween.ColorTo (FakeTint, iTween.Hash ("a", 1, "includechildren", true, "time", time));
		
	}
	
	public void FadeOutFakeTint(float time = 1f) {
		
		iTween.ColorTo (FakeTint, iTween.Hash ("a", 0, "includechildren", true, "time", time));
		
		// Deactivates 0.04 seconds after the fade ends, so the tint disappears only when fully
		// transparent.
		Invoke("DeactiveFakeTint", time + 0.04f);
		
	}
	
	private void DeactiveFakeTint() {
		
		FakeTint.SetActive(false);
		
	}
	
	/// <summary>
	/// Style must not exceed the last animation index; any negative value, including the default
	/// -1, passes the check.
	/// </summary>
	public void StartLoadingIndicator(int style = -1) {

		if(FakeLoading.Characters.Count <= 0) {
			
			Debug.Log("There are no loading animation. Please Set Loading Animation at \"0_Scene => 00-UtilityScriptHandler => PopupCam n Windows => LoadingSpriteAnimation\"");
			
			return;
		}

		if(FakeLoading.Characters.Count - 1 < style) {
			
			Debug.Log("Style is out of index in loading style list");
			
			return;
			
		}

		FakeLoading.gameObject.SetActive(true);

		FakeLoading.Play(style);
		
	}
	
	public void StopLoadingIndicator() {
		
		FakeLoading.Stop();

		FakeLoading.gameObject.SetActive(false);

	}
	
	#region Pump and Unpump ===========================
	
	public void ScaleObjTo_1_1_1_forLang(List<GameObject> pumpObjs) {
		
		foreach (GameObject go in pumpObjs) {
			
			if(go == null) continue;

			iTween.Stop(go);
			
			go.transform.localScale = new Vector3(1, 1, 1);
			
		}
		
	}
	
	public void ScaleObjTo_0_0_1_forLang(List<GameObject> pumpObjs) {
		
		foreach (GameObject go in pumpObjs) {
			
			if(go == null) continue;

			iTween.Stop(go);
			
			go.transform.localScale = new Vector3(0, 0, 1);
			
		}
		
	}
	
	/// <summary>
	/// Forwards to the seven-argument overload with 1f, 0.5f and 0f, plus a default random wait
	/// range of 0.05 to 0.1.
	/// </summary>
	public IEnumerator PunchInObjects(List<GameObject> pumpObjs, bool isRandomWait) {
		
		yield return StartCoroutine(PunchInObjects(pumpObjs, 1f, 0.5f, 0f, isRandomWait, 0.05f, 0.1f));

	}
	
	public IEnumerator PunchInObjects(List<GameObject> pumpObjs, bool isRandomWait, float rndMin, float rndMax) {
		
		yield return StartCoroutine(PunchInObjects(pumpObjs, 1f, 0.5f, 0f, isRandomWait, rndMin, rndMax));
		
	}
	
	/// <summary>
	/// Stops only each object's scale tween and scales it linearly, ignoring time scale; when wait
	/// is positive, each next object starts after that delay, giving a staggered effect.
	/// </summary>
	public IEnumerator PunchOutObjects(List<GameObject> pumpObjs, float pumpTo = 0f, float time = 0.1f, float wait = 0f) {
		
		foreach (GameObject go in pumpObjs) {
			
			if(go == null) continue;

			iTween.Stop(go, "scaleto");
			
			iTween.ScaleTo(go, iTween.Hash("x", pumpTo, "y", pumpTo, "time", time,

			                               "islocal", true, "ignoretimescale", true, "easetype", iTween.EaseType.linear));
			
			if(wait > 0)

				yield return StartCoroutine(GameEngine.Wait(wait));
			
		}
		
	}
	
	/// <summary>
	/// Ping-pongs between the current scale and 0.8 every half second until StopPumpObject returns
	/// it to 1.
	/// </summary>
	public void StartPumpObject(GameObject go) {
		
		iTween.Stop(go, "scaleto");
		
		iTween.ScaleTo(go, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.5f,

		                               "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		
	}
	
	public void StopPumpObject(GameObject go) {
		
		iTween.Stop(go, "scaleto");
		
		iTween.ScaleTo(go, iTween.Hash("x", 1f, "y", 1, "time", 0.5f,

		                               "easeType", iTween.EaseType.linear));
		
	}
	
	/// <summary>
	/// Destroys the object after the same 0.5 seconds the move takes, so it vanishes on arrival.
	/// </summary>
	public void FlyObjectEffect (GameObject aniGO, Vector3 pos) {
		
		iTween.MoveTo(aniGO, iTween.Hash("x", pos.x, "y", pos.y, "time", 0.5f, "easeType", iTween.EaseType.linear));
		
		Destroy(aniGO, 0.5f);
		
	}
	
	#endregion
	
	#region Object Animation ==========================
	
	/// <summary>
	/// Unparsable Data leaves the amount at 0; the rotation loops until StopRotatingObj or
	/// ResetRotatingObj is called.
	/// </summary>
	public void RotateObjConti(ButtonEventArgs args) {
		
		float rotToZ = 0f;
		
		float.TryParse(args.Data, out rotToZ);
		
		iTween.Stop(args.Container);
		
		iTween.RotateBy(args.Container, iTween.Hash("z", rotToZ, "time", 1f,

		                                            "ignoretimescale", true, "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.loop));
		
	}
	
	public void StopRotatingObj(ButtonEventArgs args) {
		
		iTween.Stop(args.Container);
		
	}
	
	public void ResetRotatingObj(ButtonEventArgs args) {
		
		iTween.Stop(args.Container);
		
		args.Container.transform.localEulerAngles = Vector3.zero;
		
	}
	
	public void RotateToObjPartial(ButtonEventArgs args) {
		
		float rotToZ = 0f;
		
		float.TryParse(args.Data, out rotToZ);

		iTween.Stop(args.Container);
		
		iTween.RotateTo(args.Container, iTween.Hash("z", rotToZ, "time", 0.25f,

		                                            "ignoretimescale", true, "islocal", true, "easetype", iTween.EaseType.linear));
		
	}
	
	public void RotateByObjPartial(ButtonEventArgs args) {
		
		float rotToZ = 0f;
		
		float.TryParse(args.Data, out rotToZ);
		
		iTween.Stop(args.Container);
		
		// Zero, negative or unparsable amounts only stop the current tweens.
		if(rotToZ > 0)

			iTween.RotateBy(args.Container, iTween.Hash("z", rotToZ, "time", 0.25f,

			                                            "ignoretimescale", true, "islocal", true, "easetype", iTween.EaseType.linear));
		
	}
	
	public void RotateByObjAsSyncEffect(ButtonEventArgs args) {
		
		float rotToZ = 0f;
		
		float.TryParse(args.Data, out rotToZ);
		
		iTween.Stop(args.Container);
		
		iTween.RotateTo(args.Container, iTween.Hash("z", rotToZ, "time", 0.5f,

		                                            "ignoretimescale", true, "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		
	}
	
	#endregion
	
	#region Object Hover Effect =======================
	
	/// <summary>
	/// Data sets the scale target; empty, unparsable or non-positive values fall back to 0.95,
	/// because a failed TryParse yields 0. Naming the tween "Hover" lets the stop call end only the
	/// hover tween and leave other tweens on the object running.
	/// </summary>
	public void HoverInPopEffect(ButtonEventArgs args) {
		
		if(args.ExtraGameObject == null) {
			
			return;
			
		}
		
		float hoverInValue = 0.95f;
		
		if(!string.IsNullOrEmpty(args.Data)) {
			
			float.TryParse(args.Data, out hoverInValue);
			
			if(hoverInValue <= 0) {
				
				hoverInValue = 0.95f;
				
			}
			
		}
		
		iTween.Stop(args.ExtraGameObject, "Hover");
		
		iTween.ScaleTo(args.ExtraGameObject, iTween.Hash("name", "Hover", "x", hoverInValue, "y", hoverInValue, "time", 0.02f,

		                                                 "isLocal", true, "ignoretimescale", true, "easeType", iTween.EaseType.linear));
		
	}
	
	/// <summary>
	/// Mirrors HoverInPopEffect but returns the object to scale 1 by default.
	/// </summary>
	public void HoverOutPopEffect(ButtonEventArgs args) {
		
		if(args.ExtraGameObject == null) {
			
			return;
			
		}
		
		float hoverOutValue = 1f;
		
		if(!string.IsNullOrEmpty(args.Data)) {
			
			float.TryParse(args.Data, out hoverOutValue);
			
			if(hoverOutValue <= 0) {
				
				hoverOutValue = 1f;
				
			}
			
		}
		
		iTween.Stop(args.ExtraGameObject, "Hover");
		
		iTween.ScaleTo(args.ExtraGameObject, iTween.Hash("name", "Hover", "x", hoverOutValue, "y", hoverOutValue, "time", 0.02f,

		                                                 "isLocal", true, "ignoretimescale", true, "easeType", iTween.EaseType.linear));
		
	}
	
	public string ConvertURL(string oldURL) {

		return oldURL;
		
	}
	
	#endregion
	
	#endregion
}
