/*
 * Runs the app's start-up sequence in the boot scene. Once Core.expansionLoaded is set, Awake
 * rebuilds game state and resets the static boot flags, and Start loads CoreScene additively, sets
 * up push and social services, and picks either the restore path or the normal login path.
 * FixedUpdate then polls the shared static flags (coreLoaded, landingLoaded, waitStandyBy,
 * Game.restoreOnResume) on every physics step until one path finishes, and then destroys its own
 * GameObject. RestoreFlow falls back to NormalFlow when the restore data or the local bundles fail
 * their checks. The dialogs from AskRestore and AskLanguageSelection release FixedUpdate by
 * setting waitStandyBy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Native = NativeSystemInterface;
using ResourcesManager;
using RestoreFlow;
using NetworkSettings;
using TOSProfiler;
using CodeStage.AntiCheat.Detectors;
using OneSignalPush;

/// <summary>
/// Implements IProfilingDelegate so the profiler can ask this object for the current test scenario
/// and a user id.
/// </summary>
public class BootLoader : iMonoBehaviour , IProfilingDelegate {

	/// <summary>
	/// These three static events are filled by SetupAndroidExpansionEvent and cleared by
	/// ResetAndroidExpansionEvent. They outlive any single BootLoader instance.
	/// </summary>
	public static event Action expansionDownloadBegin;
	public static event Action<int> expansionDownloadProgressUpdate;
	public static event Action expansionDownloadComplete;
	public static Camera  bootCam = null;

	/// <summary>
	/// Inspector values are copied into the static mirrors below in Awake, so the static TargetFPS
	/// can read them without an instance.
	/// </summary>
	public int debugTargetFPSForLowEnd = 35;
	public int debugTargetFPSForHighEnd = 35;
	public int productionTargetFPS = 35;

	/// <summary>
	/// These stay 0 until an instance's Awake runs, so TargetFPS returns 0 before that.
	/// </summary>
	public static int _debugTargetFPSForLowEnd = 0;
	public static int _debugTargetFPSForHighEnd = 0;
	public static int _productionTargetFPS = 0;

	private Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;

	private int tempCount;
	private TestScenario.Name myCurrentTestScenario;

	public static int TargetFPS
	{
		get{
			// Debug builds choose by device class and release builds ignore it. With the default
			// inspector values every branch gives 35.
			if(UnityEngine.Debug.isDebugBuild)
			{
				if(Native.SystemInformation.IsLowEndDevice)
					return _debugTargetFPSForLowEnd;
				else
					return _debugTargetFPSForHighEnd;
			}
			else
			{
				return _productionTargetFPS;
			}
		}
	}
	/// <summary>
	/// These process-wide flags are read and written by the boot steps and by other classes. Awake
	/// resets five of them when expansion is loaded; gaveUpRestore is not reset.
	/// </summary>
	public static bool			missionCompleted				= false;
	public static bool			waitStandyBy					= false;
	public static bool			coreLoaded						= false;
	public static bool			landingLoaded					= false;
	public static bool			gameEntered						= false;
	public static bool			gaveUpRestore					= false;

	private static int 			_startTime 						= 0;
	public static int 			startTime
	{
		get
		{
			return _startTime;
		}
		// The setter also saves the value under GAME_LAST_START, so RestoreFlow can reload the
		// original start time after the app is relaunched.
		protected set
		{
			_startTime = value;
			IMPlayerPrefManager.SetInt("GAME_LAST_START", value);
		}
	}
	/// <summary>
	/// Counts in Watchdog.GetTimeStamp units since startTime. For example, a timestamp of 1000 with
	/// a startTime of 940 gives 60.
	/// </summary>
	public static int			upTime							{ get{ return Watchdog.GetTimeStamp() - startTime; } }

	/// <summary>
	/// Without expansion content, only the SDK and singleton set-up runs and the boot sequence is
	/// skipped.
	/// </summary>
	public void Awake()
	{
		Debug.Log("Init tp2 sdk ");
		Tp2Sdk.Tp2SdkInitEx(0, "TP2_API_KEY_PLACEHOLDER");
		MainController.GetInstance();
		RotateMaskedShaderGlobal.GetInstance();

		// These are copied first so TargetFPS is valid before any later step reads it.
		_debugTargetFPSForLowEnd = debugTargetFPSForLowEnd;
		_debugTargetFPSForHighEnd = debugTargetFPSForHighEnd;
		_productionTargetFPS = productionTargetFPS;

		Watchdog.Log("[BootLoader]*** BootLoader start ***");
		RestoreGameplay.isReady = false;

		if (Core.expansionLoaded)
		{
			ResourcesManager.TextureLoader.UnloadCardIconMaterials(true);
			
			SimpleLocale.SetUpDicticonary();
			Watchdog.Log("[BootLoader]*** Set Locale ***");
			// Init game states
			Game.Rebuild();
			Watchdog.Log("[BootLoader]*** Game Rebuilt ***");
			GameStateManager.HashVersionValidation ();
			Watchdog.Log("[BootLoader]*** Validate Hash Version ***");
			
			Application.backgroundLoadingPriority = ThreadPriority.Low;
			// This uses the same choice as TargetFPS but reads the instance fields. Start later
			// replaces it with 60 or 30, based on Game.Config.gamePerformance.
			Application.targetFrameRate 		= Debug.isDebugBuild ? (Native.SystemInformation.IsLowEndDevice ? debugTargetFPSForLowEnd: debugTargetFPSForHighEnd) : productionTargetFPS;
	
			// Static fields survive Application.LoadLevel, so a reload through ReloadScene would
			// otherwise start with flags left over from the last boot.
			waitStandyBy 					= false;
			coreLoaded						= false;
			landingLoaded					= false;
			missionCompleted 				= false;
			gameEntered						= false;

			ApplicationStart.Fire ();

			MiscTextureMaterialLoader.Init();
		}
	}
	public void Start()
	{
		if (Core.expansionLoaded)
		{
			// Published statically so other code can reach the boot camera before this object is
			// destroyed.
			BootLoader.bootCam = this.camera;
			// core loading state
			Core.coreLoadComplete = false;

			Watchdog.Log("[BootLoader]*** Start Load Core ***");
			// The load is additive and async, so this scene and its camera stay alive while
			// CoreScene streams in.
			Application.LoadLevelAdditiveAsync("CoreScene");

			Watchdog.Log("[BootLoader]Game.restoreOnResume: " + Game.restoreOnResume);
			Watchdog.Log("[BootLoader]Game.floorDataReady: " + Game.floorDataReady);

			SetupSocial();
			
			OneSignalSetUp();
			// Either flag sends start-up down the restore path. FixedUpdate's restore branch,
			// however, checks only Game.restoreOnResume.
			if (Game.restoreOnResume || Game.floorDataReady)
			{
				RestoreFlow();
			}
			else
			{
				NormalFlow();
			}
			
			if(Game.Config.gamePerformance){
				Application.targetFrameRate = 60;
			} else {
				Application.targetFrameRate = 30;
			}
			Game.RestoreFilterSetting();
			
			if (Game.restoreOnResume || Game.floorDataReady)
			{
				AudioController.bgm.Play(TOS.Common.GetNormalThemeBgmId(),true);
			}
		}

		// These run even without expansion content, unlike the rest of Start.
		SpeedHackDetector.StartDetection(CheatDetectorsHelperFunctions.OnSpeedHackDetected);
		ObscuredType_HelperFunction.RandomizeKeys ();
	}
	

	/// <summary>
	/// Hold the last deep-link key and value taken from an opened notification, as strings.
	/// </summary>
	public static string oneSignalKeyString = string.Empty;
	public static string oneSignalValueString = string.Empty;
	
	public static void OneSignalSetUp()
	{
		// The builder chain wires the received and opened handlers before EndInit completes the
		// set-up.
		OneSignal.StartInit (PluginsConfig.oneSignalKey).HandleNotificationReceived (HandleNotificationReceived)
			.HandleNotificationOpened (HandleNotificationOpened)
				.EndInit ();
		OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;

		// All three observers only log the state changes they receive.
		OneSignal.permissionObserver += OneSignal_permissionObserver;
		OneSignal.subscriptionObserver += OneSignal_subscriptionObserver;
		OneSignal.emailSubscriptionObserver += OneSignal_emailSubscriptionObserver;


		//When adding a permission observer, you can get a current state of subscription: 
		OSPermissionSubscriptionState pushState = OneSignal.GetPermissionSubscriptionState ();
		Debug.Log ("pushState.subscriptionStatus.subscribed : " + pushState.subscriptionStatus.subscribed);
		Debug.Log ("pushState.subscriptionStatus.userId : " + pushState.subscriptionStatus.userId);
		Watchdog.Log ("pushState.subscriptionStatus.subscribed : " + pushState.subscriptionStatus.subscribed);
		Watchdog.Log ("pushState.subscriptionStatus.userId : " + pushState.subscriptionStatus.userId);
		
	}
	
	private static void OneSignal_subscriptionObserver(OSSubscriptionStateChanges stateChanges) {
		Debug.Log ("SUBSCRIPTION stateChanges: " + stateChanges);
		Debug.Log ("SUBSCRIPTION stateChanges.to.userId: " + stateChanges.to.userId);
		Debug.Log ("SUBSCRIPTION stateChanges.to.subscribed: " + stateChanges.to.subscribed);
		Watchdog.Log ("SUBSCRIPTION stateChanges: " + stateChanges);
		Watchdog.Log ("SUBSCRIPTION stateChanges.to.userId: " + stateChanges.to.userId);
		Watchdog.Log ("SUBSCRIPTION stateChanges.to.subscribed: " + stateChanges.to.subscribed);
	}
	
	private static void OneSignal_permissionObserver(OSPermissionStateChanges stateChanges) {
		Debug.Log ("PERMISSION stateChanges.from.status: " + stateChanges.from.status);
		Debug.Log ("PERMISSION stateChanges.to.status: " + stateChanges.to.status);
		Watchdog.Log ("PERMISSION stateChanges.from.status: " + stateChanges.from.status);
		Watchdog.Log ("PERMISSION stateChanges.to.status: " + stateChanges.to.status);
	}
	
	private static void OneSignal_emailSubscriptionObserver(OSEmailSubscriptionStateChanges stateChanges) {
		Debug.Log ("EMAIL stateChanges.from.status: " + stateChanges.from.emailUserId+", "+stateChanges.from.emailAddress);
		Debug.Log ("EMAIL stateChanges.to.status: " + stateChanges.to.emailUserId+", "+stateChanges.to.emailAddress);
		Watchdog.Log ("EMAIL stateChanges.from.status: " + stateChanges.from.emailUserId+", "+stateChanges.from.emailAddress);
		Watchdog.Log ("EMAIL stateChanges.to.status: " + stateChanges.to.emailUserId+", "+stateChanges.to.emailAddress);
	}
	
	/// <summary>
	/// Holds text about the latest notification event. Each received, opened or button event
	/// overwrites it.
	/// </summary>
	private static string extraMessage;

	
	/// <summary>
	/// Logs the notification but takes no action on its data.
	/// </summary>
	private static void HandleNotificationReceived(OSNotification notification) {
		OSNotificationPayload payload = notification.payload;
		string message = payload.body;

		MonoBehaviour.print("GameControllerExample:HandleNotificationReceived: " + message);
		MonoBehaviour.print("displayType: " + notification.displayType);

		extraMessage = "Notification received with text: " + message;

		
		var additionalData = payload.additionalData;		
		if (additionalData == null)
		{
			Watchdog.Log("[HandleNotificationReceived] Additional Data == null");
			Debug.Log("[HandleNotificationReceived] Additional Data == null");
		}
		else
		{
			Watchdog.Log("[HandleNotificationReceived] message " + message);
			Debug.Log("[HandleNotificationReceived] message " + message);
		}
		
	}

	// When the user taps a notification
	#region HandleNotificationOpened
	public static void HandleNotificationOpened(OSNotificationOpenedResult result) {
		// actionID is the id of the tapped button and is checked at the end to override
		// extraMessage.
		OSNotificationPayload payload = result.notification.payload;
		string message = payload.body;
		string actionID = result.action.actionID;
		
		MonoBehaviour.print("GameControllerExample:HandleNotificationOpened: " + message);
		extraMessage = "Notification opened with text: " + message;


		var additionalData = payload.additionalData;		
		if (additionalData == null)
		{
			Watchdog.Log("[HandleNotificationOpened] Additional Data == null");
			Debug.Log("[HandleNotificationOpened] Additional Data == null");
		}
		else
		{
			Watchdog.Log("[HandleNotificationOpened] message " + message);
			Debug.Log("[HandleNotificationOpened] message " + message);
			
			// A null value in the payload is read as an empty string.
			foreach(KeyValuePair<string, object> pair in additionalData)
			{
				Watchdog.Log("[additional Data ] string = " + pair.Key);
				Watchdog.Log("[additional Data ] object = " + System.Convert.ToString(pair.Value));

				Debug.Log("[additional Data ] string = " + pair.Key);
				Debug.Log("[additional Data ] object = " + System.Convert.ToString(pair.Value));


				// Only keys containing the deep-link tag are forwarded. If several keys match,
				// each is forwarded in turn and the statics keep the last one.
				if(pair.Key.Contains(Core.Config.LINE_DEEPLINK_VIEWINDEX_TAG))
				{
					oneSignalKeyString = pair.Key;
					oneSignalValueString = System.Convert.ToString(pair.Value);
					Game.HandleOneSignalDeeplink(pair.Key , System.Convert.ToString(pair.Value));
				}
			}
		}
		
		if (actionID != null) {
			extraMessage = "Pressed ButtonId: " + actionID;
		}
	}
	#endregion


    public static bool createDownloadAction = true;

    /// <summary>
    /// isReloadBtnShow makes this run only once, since nothing here sets it back to false. Setting
    /// expansionLoaded to true makes the reloaded BootLoader's Awake and Start take the full boot
    /// path.
    /// </summary>
    public static void ReloadScene() {
        if (!isReloadBtnShow) {
            isReloadBtnShow = true;
            DialogBuilder db = new DialogBuilder();
            db.SetMessage("Download Complete ");
            Core.fetchObbInFirstTime = false;
            Core.expansionLoaded = true;
            Debug.Log("Bootloader Scenece Load!!");
            Application.LoadLevel("BootLoader");
            db.Show();
        }
    }

	/// <summary>
	/// Each failed check clears Game.restoreOnResume before calling NormalFlow. FixedUpdate
	/// branches on that flag, so leaving it set would block the landing path.
	/// </summary>
	private void RestoreFlow()
	{
		Watchdog.Log("[BootLoader]*** BootLoader restore flow ***");
        // Restore keeps the original start time, so upTime covers the interrupted session.
        startTime = IMPlayerPrefManager.GetInt("GAME_LAST_START", 0);

		if (!GameStateManager.Restore())
		{
			Watchdog.LogError("[BootLoader]*** BootLoader restore flow failed (restore data corrupted) ***");
			Game.restoreOnResume = false;
			NormalFlow();
		}
		else
		{
			MainController.GetInstance().OnApplicationRestore();

			if (!ResourcesManager.BundleManager.BundleDatabase.QuickIntegrityValidation())
			{
				Watchdog.LogError("[BootLoader]*** BootLoader restore flow failed (local bundles invalid) ***");
				Game.restoreOnResume = false;
				NormalFlow();
			}
			else
			{
				Watchdog.LogError("[BootLoader]*** BootLoader restore flow success (local bundles seems to be valid) ***");
				// The boot camera stays off while the restore prompt is open, and both AskRestore
				// buttons turn it back on.
				gameObject.GetComponent<Camera>().enabled = false;
				AskRestore();
			}
		}	
	}
	private void AskLanguageSelection(System.Action onCompleteAction)
	{
		// Shown only when LANG_SELECTED has never been stored; otherwise the continuation runs at
		// once.
		if(!PlayerPrefs.HasKey("LANG_SELECTED"))
		{
			DialogSelectionButton btn1 =  PrefabLoader.Load<DialogSelectionButton>(PrefabLoader.ID.DialogSelectionButton_Prefab);
			DialogSelectionButton btn2 =  PrefabLoader.Load<DialogSelectionButton>(PrefabLoader.ID.DialogSelectionButton_Prefab);

			int num_mWanJie = 5;
			int num_gradeTwo = 25;

			// Integer division fills the placeholders. btn1 gets @num1 = 5/5 = 1 and @num2 = 5;
			// btn2 gets 25/5 = 5 and 25.
			btn1.Init(Locale.t ("LABEL_1830",new object[]	{"@num1" , num_mWanJie / 5 , "@num2" , num_mWanJie }), true,null);
			btn2.Init(Locale.t ("LABEL_1831",new object[]{"@num1" , num_gradeTwo / 5 , "@num2" , num_gradeTwo }) ,true, null);
			// btn1 starts selected, so pressing OK without tapping either option stores LANG_ZH.
			btn1.selected = true;

			DialogBuilder db = new DialogBuilder();
			db.SetTitle(Locale.t ("LABEL_1832"),0f,0f);
			

			db.AddLinearSubView_V(btn1.gameObject,delegate() {
				btn1.selected = true;
				btn2.selected = false;
				
				PlayerPrefs.SetString("LANG_SELECTED","LANG_ZH");
				PlayerPrefs.Save();
			}
			, true);

			db.AddLinearSubView_V(btn2.gameObject,delegate() {
				btn1.selected = false;
				btn2.selected = true;
				
				PlayerPrefs.SetString("LANG_SELECTED","LANG_EN");
				PlayerPrefs.Save();
			}
			);

			PlayerPrefs.Save();
			// OK writes the choice again from the buttons' selected state, whatever was tapped,
			// saves it, refreshes the user info, and only then runs the continuation through
			// Game.RunAction.
			db.AddButton(Locale.t("LABEL_OK"), delegate() {
				SimpleLocale.SetUpDicticonary();
				if(btn1.selected == true )
				{
					PlayerPrefs.SetString("LANG_SELECTED","LANG_ZH");
				}
				else
				{
					PlayerPrefs.SetString("LANG_SELECTED","LANG_EN");
				}
				PlayerPrefs.Save();
				MenuLayer.GetInstance().ReloadUserInfo();

				Game.RunAction(onCompleteAction);
				
			}, false, true, 500f, false, 0, false, false, string.Empty);

			db.Show();
		}
		else
		{
			Game.RunAction(onCompleteAction);
		}

	}

	/// <summary>
	/// The first button sets waitStandyBy. While Game.restoreOnResume stays true and the core is
	/// loaded, FixedUpdate then enters gameplay directly. The second button drops the restore and
	/// switches to NormalFlow.
	/// </summary>
	private void AskRestore()
	{
		DialogBuilder db;
		db = new DialogBuilder();
		db.SetTitle(Locale.t("DIALOG_181"),0f,0f);
		db.SetMessage(Locale.t("DIALOG_316")+"\n",0f,0f);
		db.AddButton(Locale.t("DIALOG_314"), delegate() {
			waitStandyBy = true;
			gameObject.GetComponent<Camera>().enabled = true;
		}, true, true, 500f, false, 0, false, false, string.Empty);
		db.AddButton(Locale.t("DIALOG_315"), delegate() {
			// Restore state and multiplayer data are cleared before NormalFlow so nothing from the
			// abandoned session carries over.
			Game.restoreOnResume = false;
			MPGameLogic.GetInstance().CleanUpGameData();
			MPLobbyLogic.ResetRoomHash();
			
			// The list is only cleared when the database exists and the list is not empty.
			if(Game.database != null && Game.database.monsters.Count > 0)
			{
				Game.database.monsters.Clear();
			}
			gameObject.GetComponent<Camera>().enabled = true;
			gaveUpRestore = true;
			NormalFlow();
		}, false, true, 0f, true, 10, false, false, string.Empty);

		var dialog = db.Show();
	}


	/// <summary>
	/// Runs language selection, then fetches config, then logs in if a local user exists. Each step
	/// starts inside the previous step's callback, and setting waitStandyBy at the end lets
	/// FixedUpdate open the landing screen.
	/// </summary>
	private void NormalFlow()
	{
		// reset extra game states
		Game.SetOverrideHelper(null, false, true);

		// for party mode
		ArenaManager.GetInstance().isEnabled = false;
		PartyModeManager.GetInstance().isInGameplay = false;

		BudoBattleManager.GetInstance().isInGameplay = false;

		Watchdog.Log("[BootLoader]*** BootLoader normal flow ***");
		// The normal path starts a new session time, and the setter saves it for a later restore.
		startTime = Watchdog.GetTimeStamp();

		AskLanguageSelection(
			delegate() {
			// init Player-related data first if exist
			// waitStandyBy will let landing page start.
			Game.GetConfig(delegate(){
				
				
				if (Game.localUserExists)
				{
					
					Game.Login(delegate() {
						waitStandyBy = true;
					});
				}
				else
				{
					waitStandyBy = true;
				}
			});
		});

	}

	/// <summary>
	/// Polled every physics step. Core completion is latched first, then the landing view is
	/// opened, then one of the two exits runs. Each exit ends with Destroy, which stops the
	/// polling.
	/// </summary>
	public void FixedUpdate()
	{
		if (Core.expansionLoaded)	// for loading system
		{
			// first time use core loading state
			if (Core.coreLoadComplete && !coreLoaded)
			{
				// coreLoaded latches, so this block runs only once per boot.
				Watchdog.Log("[BootLoader]*** Core Load Completed ***");
				MenuLayer.Overlay(false);
				coreLoaded = true;
			}

			if (coreLoaded && !landingLoaded && !Game.restoreOnResume)
			{
				// landingLoaded keeps SwitchView from being called again on later steps.
				landingLoaded = true;
				Watchdog.Log("[BootLoader]*** Switch to Landing ***");
				ViewController.SwitchView(ViewIndex.LANDING_START ,null,null);
			}
			
			if (coreLoaded && Game.restoreOnResume && waitStandyBy)
			{
				MenuLayer.GetInstance ().androidBorder_GO.enabled = true;
				// waitStandyBy is cleared before entering gameplay so this branch cannot fire a
				// second time.
				waitStandyBy = false;
				Watchdog.Log("[BootLoader]*** Restore Flow all things loaded ***");
				Core.gamePlayDataReady = true;


				Watchdog.Log("[BootLoader]*** Enter MPGameLogic ***");
				MPGameLogic.GetInstance().RestoreGame();

				Watchdog.Log("[BootLoader]*** Enter Gameplay ***");
				Core.GamePlayEnter();
				Game.UserInfoUpdated();
				
				MenuLayer.SetMenuLayerActive(false);
				Game.NetworkWaiting();
				MenuLayer.Overlay(false);
				
				// Reads the AppLaunch timer to record how long the boot took.
				Game.runtimeData.bootLoadingTime = Watchdog.ReadTimer("AppLaunch" , true);
				Watchdog.Log("[BootLoader]*** BootLoader loading completed ***");
				gameEntered = true;
				missionCompleted 	= true;
				Common.SetScreenAreaValue();
				// The static flags outlive this object, and gameEntered and missionCompleted are
				// left true for other code to read.
				Destroy(gameObject);
			}
			else if (_CheckLandingReady())
			{
				// _CheckLandingReady has confirmed the core is loaded, no restore is pending,
				// standby has been released and the landing view reports it is loaded.
				waitStandyBy = false;
				Watchdog.Log("[BootLoader]*** Normal Flow all things loaded ***");

				// profiler
				myCurrentTestScenario = TOSProfiler.TestScenario.Name.Touch_To_Start;
				// The profiler is expected to call back into GetCurrentTestScenario, which now
				// returns Touch_To_Start.
				TOSProfiler.ProfilerController.NotifyTestScenarioChange(this);
				
				
				// An existing user goes through login and a new one through registration.
				// gameEntered is set later, from the view's callback.
				if (Game.localUserExists)
				{
					Game.UserInfoUpdated();
					Landing_TouchScreenToStartView.StartWithLoginUser(delegate() {
						gameEntered = true;
					});
				}
				else
				{
					Landing_TouchScreenToStartView.StartWithRegister(delegate() {
						gameEntered = true;
					});
				}




				MainController.GetInstance().OnApplicationStart();
				Game.runtimeData.isMultiplayCoopMode = false;
				// Same timing record as the restore exit.
				Game.runtimeData.bootLoadingTime = Watchdog.ReadTimer("AppLaunch" , true);
				Watchdog.Log("[BootLoader]*** BootLoader loading completed ***");
				Game.NetworkCompleted();
				missionCompleted 	= true;
				Common.SetScreenAreaValue();
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Drops every subscriber to the static events, including any added outside this class.
	/// </summary>
	public void ResetAndroidExpansionEvent()
	{
		expansionDownloadBegin 				= null;
		expansionDownloadProgressUpdate 	= null;
		expansionDownloadComplete 			= null;
	}

	/// <summary>
	/// One progress dialog is shared by all three handlers. Each handler checks
	/// Core.expansionLoaded, so events that arrive after loading only hide the dialog. Every call
	/// adds another dialog and another set of handlers.
	/// </summary>
	public void SetupAndroidExpansionEvent()
	{
		DialogBuilder progressDB = new DialogBuilder();
		progressDB.SetTitle (Locale.t ("DIALOG_223"),0f,0f);
		progressDB.SetMessage (Locale.t ("DIALOG_222"), 0f,0f);
		progressDB.AddProgress();
		
		expansionDownloadBegin += delegate() {
			Debug.Log(" expansionDownloadBegin Begin!!!!");
			if (!Core.expansionLoaded) {
				progressDB.Show();
				DialogBuilder.SetProgress(0,100);
			} else if (Core.expansionLoaded) {
				DialogBuilder.HideProgressDialog();
			}
		};

		expansionDownloadProgressUpdate += delegate(int downloadprogress) {
			Debug.Log(" expansionDownloadProgressUpdate Begin!!!!");
			if(Core.expansionLoaded){
				DialogBuilder.HideProgressDialog();
			} else {
				progressDB.Show();
				// Progress is reported out of 100; for example, 40 shows as 40 of 100.
				DialogBuilder.SetProgress(downloadprogress,100);
			}
		};
		
		expansionDownloadComplete += delegate() {
			Debug.Log(" expansionDownloadComplete Begin!!!!");
			if (Core.expansionLoaded) {
				DialogBuilder.HideProgressDialog();
			}
		};
	}

	#region Profiler Section



	private void PrepareAutoProfiling()
	{
	}

	// interface
	public TestScenario.Name GetCurrentTestScenario()
	{
		return myCurrentTestScenario;
	}
	public string GetSupplementaryInfoIfAvailable()
	{
		// Returns the user's uid as text, or "0" when runtime data or the user is missing.
		if(Game.runtimeData != null && Game.runtimeData.user != null)
		{
			return Game.runtimeData.user.uid.ToString();
		}
		return "0";
	}
	public void ResponseToProfiler()
	{
	}
	#endregion


	/// <summary>
	/// Guard used by ReloadScene.
	/// </summary>
	public static bool isReloadBtnShow = false;

	/// <summary>
	/// Runs only after SetupSocial finds the Firebase dependencies available. It subscribes to a
	/// fixed topic after attaching the handlers.
	/// </summary>
	private void InitializeFirebase() {
		Firebase.Messaging.FirebaseMessaging.MessageReceived += OnMessageReceived;
		Firebase.Messaging.FirebaseMessaging.TokenReceived += OnTokenReceived;
		Firebase.Messaging.FirebaseMessaging.Subscribe("MH_PUSH_NOTIFICATION");
		
		Debug.Log("Firebase Messaging Initialized");
	}
	public void OnMessageReceived(object sender, Firebase.Messaging.MessageReceivedEventArgs e)
	{
		UnityEngine.Debug.Log("Received a new message");
		// Messages that arrive during gameplay are ignored; otherwise the message is only logged.
		if(Game.runtimeData.inGamePlay == false)
		{
			var notification = e.Message.Notification;
			if(notification != null) {
				UnityEngine.Debug.Log("title: " + notification.Title);
				UnityEngine.Debug.Log("body: " + notification.Body);
			}
			if (e.Message.From.Length > 0)
				UnityEngine.Debug.Log("from: " + e.Message.From);
			if (e.Message.Data.Count > 0) {
				UnityEngine.Debug.Log("data:");
				foreach (System.Collections.Generic.KeyValuePair<string, string> iter in
				         e.Message.Data) {
					UnityEngine.Debug.Log("  " + iter.Key + ": " + iter.Value);
				}
			}
		}
		else
		{
			UnityEngine.Debug.Log("do nothing during game play mode ");
		}
	}
	
	// Receive Token
	public void OnTokenReceived(object sender, Firebase.Messaging.TokenReceivedEventArgs token)
	{
		UnityEngine.Debug.Log("Received Registration Token: " + token.Token);
	}


	private void SetupSocial()
	{
		// Everything below runs inside the Facebook init callback, so Firebase set-up and
		// deep-link set-up wait for that init.
		Facebook.Unity.FB.Init(()=>{

			dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
			if (dependencyStatus != Firebase.DependencyStatus.Available)
			{
				// Dependencies are fixed asynchronously and checked again in the continuation. The
				// lines after this block run straight away without waiting for the fix to finish.
				Firebase.FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
				                                                         {
				dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
				if (dependencyStatus == Firebase.DependencyStatus.Available)
				{
					InitializeFirebase();
				}
				else
				{
					UnityEngine.Debug.LogError("Could not resolve all Firebase dependencies: " + dependencyStatus);
				}
			});
			}
			else
			{
				InitializeFirebase();
			}
			
			Facebook.Unity.FB.ActivateApp();
			Game.RegisterForRemoteNotifcation();
			Watchdog.Log("FACEBOOK INIT START");
			DeepLinkSystem.GetInstance();
			NativePlugins.LogFacebookPushEvent();
			
			
		});

	}

	/// <summary>
	/// Each condition fails fast, and all four must hold before FixedUpdate finishes the normal
	/// path.
	/// </summary>
	private bool _CheckLandingReady()
	{
		if(!coreLoaded)
		{
			return false;
		}
		
		if (Game.restoreOnResume)
		{
			return false;
		}
		
		if (!waitStandyBy)
		{
			return false;
		}
		
		if (!Landing_TouchScreenToStartView.landingLoadComplete)
		{
			return false;
		}

		return true;
	}
}
