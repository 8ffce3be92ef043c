/*
 * Launches the game with Host.Launch against a GameServer.Server on a free local port and drives
 * it by tapping visible text, checking what Host.ScreenText reports. It covers the language
 * choice, registration and later login, a failed server, restoring an interrupted match, locale
 * formatting, ApplicationStart's once-only work, reference-counted misc textures and the boot
 * scene reload. Relaunch resets the engine loop while keeping PlayerPrefs, so a second launch sees
 * what the first one saved.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The start as the Player runs it: its scenes, a game-server stand-in on a free port, taps by the text shown.</summary>
public class StartTests : EngineTest
{
	readonly GameServer.Server server;

	public StartTests()
	{
		// Port 0 yields a free port. Stopping the probe after the server is built frees it for
		// server.Start.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		server = new GameServer.Server(((IPEndPoint)probe.LocalEndpoint).Port);
		probe.Stop();
		server.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.baseURL);
		// Fresh runtime data and config, so no user or API URL carries over from another test.
		Game.runtimeData = new RuntimeData();
		Game.serverConfig = new GameJSON.Config();
	}

	public override void Dispose()
	{
		server.Dispose();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
		base.Dispose();
	}

	static void Relaunch()
	{
		// Resetting the engine loop without touching PlayerPrefs simulates quitting and reopening
		// the app.
		EngineLoop.Reset();
		Host.Launch();
	}

	[Fact]
	public void FirstLaunch_AsksTheLanguage_Registers_AndTheNextLaunchLogsIn()
	{
		Host.Launch();
		string screen = Host.ScreenText();
		Assert.Contains("| 請選擇語言", screen);
		Assert.Contains("中文 1/5 [x]", screen);
		// The unselected row begins with three spaces, where the selected row shows [x]. Carriage
		// returns are stripped so the newline match works on any platform.
		Assert.Contains("|   英文 5/25\n", screen.Replace("\r", ""));
		Assert.Contains("[確定]", screen);

		Assert.True(Host.Tap("英文"));
		Assert.True(Host.Tap("確定"));
		Assert.Equal("LANG_EN", PlayerPrefs.GetString("LANG_SELECTED"));
		// Confirming the language loads the server config, whose api_url comes from
		// GAME_SERVER_URL.
		Assert.Equal(server.baseURL, Game.serverConfig.api_url);
		Assert.False(Game.localUserExists);
		Assert.Contains("Touch the screen to start", Host.ScreenText());

		Assert.True(Host.Tap("Touch the screen to start"));
		Assert.True(Game.localUserExists);
		// Touching the start screen registers a new user, which the server numbers 100001.
		Assert.Contains("Player100001  Lv. 1", Host.ScreenText());

		// Dropping the runtime data forces the relaunch to log in from what registration saved.
		Game.runtimeData = new RuntimeData();
		Relaunch();
		Assert.DoesNotContain("Dialog", Host.ScreenText());
		Assert.Equal(100001, Game.runtimeData.user.uid);
		Assert.Contains("Welcome back, Player100001! Touch the screen to start", Host.ScreenText());
	}

	[Fact]
	public void Landing_WithTheServerDown_SaysSoAndWaitsForAnotherTouch()
	{
		PlayerPrefs.SetString("LANG_SELECTED", "LANG_EN");
		// With the server disposed, the touch fails, no user is created, and the screen asks for
		// another touch.
		server.Dispose();
		Host.Launch();
		Assert.True(Host.Tap("Touch the screen to start"));
		Assert.False(Game.localUserExists);
		Assert.Contains("Could not reach the server. Touch to try again", Host.ScreenText());
	}

	static void SaveInterruptedMatch(string data)
	{
		PlayerPrefs.SetString("LANG_SELECTED", "LANG_EN");
		PlayerPrefs.SetInt("GAME_RESTORE_ON_RESUME", 1);
		PlayerPrefs.SetString("GAME_RESTORE_DATA", data);
		// Writing the current VERSION lets the launch accept the saved match data.
		PlayerPrefs.SetString("GAME_RESTORE_VERSION", RestoreFlow.GameStateManager.VERSION);
		PlayerPrefs.Save();
	}

	[Fact]
	public void Restore_ContinueEntersTheMatch_GiveUpClearsItAndStartsNormally()
	{
		SaveInterruptedMatch("floor=12;wave=3");
		Host.Launch();
		Assert.Contains("| Resume game", Host.ScreenText());
		Assert.True(Host.Tap("Continue"));
		Assert.True(Game.runtimeData.inGamePlay);
		// The saved "floor=12;wave=3" is parsed and shown as the match position.
		Assert.Contains("Floor 12, wave 3", Host.ScreenText());

		Relaunch();
		// The restore prompt is still offered after Continue. Give up deletes the saved data and
		// moves on to the normal start.
		Assert.True(Host.Tap("Give up"));
		Assert.False(PlayerPrefs.HasKey("GAME_RESTORE_DATA"));
		Assert.Contains("Touch the screen to start", Host.ScreenText());

		// Data without a wave is not offered for restore.
		SaveInterruptedMatch("floor=12");
		Relaunch();
		Assert.DoesNotContain("Resume game", Host.ScreenText());
		Assert.Contains("Touch the screen to start", Host.ScreenText());

		SaveInterruptedMatch("floor=12;wave=3");
		System.IO.Directory.CreateDirectory(ResourcesManager.BundleManager.folder);
		// With an empty "cut" file in the bundle folder, even complete data is not offered and
		// gameplay does not start.
		System.IO.File.WriteAllBytes(System.IO.Path.Combine(ResourcesManager.BundleManager.folder, "cut"), new byte[0]);
		Game.runtimeData = new RuntimeData();
		Relaunch();
		Assert.DoesNotContain("Resume game", Host.ScreenText());
		Assert.Contains("Touch the screen to start", Host.ScreenText());
		Assert.False(Game.runtimeData.inGamePlay);
	}

	[Fact]
	public void Locale_TranslatesWithParametersPluralsDatesAndRanks_InBothLanguages()
	{
		PlayerPrefs.SetString("LANG_SELECTED", "LANG_EN");
		SimpleLocale.SetUpDicticonary();
		Assert.Equal("English 1/5", Locale.t("LABEL_1831", "@num1", 1, "@num2", 5));
		// A parameter name with no value gives "Trans_Error", and an unknown key comes back
		// unchanged.
		Assert.Equal("Trans_Error", Locale.t("LABEL_1831", "@num1", 1, "@num2"));
		Assert.Equal("NO_SUCH_KEY", Locale.t("NO_SUCH_KEY"));
		// A negative count of −1 still selects the singular "1 day".
		Assert.Equal("1 day", Locale.plural(-1, "LABEL_79"));
		Assert.Equal("3 days", Locale.plural(3, "LABEL_79"));
		DateTime now = new DateTime(2026, 1, 1, 12, 0, 0);
		// Rounds down to the largest whole unit: 25 hours gives "1 day". The ticks overload gives
		// "0 minute" for 30 seconds.
		Assert.Equal("1 day", Locale.dateDiff(now.AddHours(25), now));
		Assert.Equal("3 hours", Locale.dateDiff(now.AddHours(3), now));
		Assert.Equal("0 minute", Locale.dateDiff(now.AddSeconds(30).Ticks, now.Ticks));
		Assert.Equal("2nd", Locale.rank(2));
		Assert.Equal("11th", Locale.rank(11));

		PlayerPrefs.SetString("LANG_SELECTED", "LANG_ZH");
		SimpleLocale.SetUpDicticonary();
		Assert.Equal("英文 1/5", Locale.t("LABEL_1831", "@num1", 1, "@num2", 5));
		Assert.Equal("5 分鐘", Locale.dateDiff(now.AddMinutes(5), now));
		// In the Chinese dictionary, ranks carry no ordinal suffix.
		Assert.Equal("2", Locale.rank(2));
	}

	static void FireAsANewStart()
	{
		// Reflection clears the private static _started flag so each Fire runs as if the app had
		// just started.
		typeof(ApplicationStart).GetField("_started", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		ApplicationStart.Fire();
	}

	[Fact]
	public void ApplicationStart_ShortcutOnFirstInstallOnly_NotificationRegisterAtMostOnceADay()
	{
		int shortcuts = NativePlugins.shortcutsCreated, registers = NativePlugins.remoteNotificationRegistrations;
		FireAsANewStart();
		FireAsANewStart();
		// Two fires in a row create the shortcut once and register notifications once.
		Assert.Equal(shortcuts + 1, NativePlugins.shortcutsCreated);
		Assert.Equal(registers + 1, NativePlugins.remoteNotificationRegistrations);

		// Backdating the last registration by 86401 seconds, one day plus a second, allows one
		// more registration.
		PlayerPrefs.SetInt("GAME_LAST_NOTIFICATION_REGISTER", Watchdog.GetTimeStamp() - 86401);
		FireAsANewStart();
		Assert.Equal(registers + 2, NativePlugins.remoteNotificationRegistrations);
		Assert.Equal(shortcuts + 1, NativePlugins.shortcutsCreated);
	}

	static MiscTextureMaterialLoader Loader(MiscTexture type, Material material = null)
	{
		GameObject go = new GameObject("Luck");
		// The object stays inactive while its fields are set, so the loader sees them when
		// activation starts it.
		go.SetActive(false);
		MiscTextureMaterialLoader loader = go.AddComponent<MiscTextureMaterialLoader>();
		loader.MainTextureName = "Luck";
		loader.Material = material ?? new Material();
		loader.Type = type;
		go.SetActive(true);
		return loader;
	}

	[Fact]
	public void MiscTexture_IsLoadedOnce_SharedByLoaders_AndUnloadedWithTheLastOne()
	{
		MiscTextureMaterialLoader.Init();
		MiscTextureMaterialLoader first = Loader(MiscTexture.Menu), second = Loader(MiscTexture.Menu);
		Texture texture = first.Material.GetTexture("_MainTex");
		Assert.NotNull(texture);
		Assert.Equal(4, texture.width);
		// Both Menu loaders get the same texture object, which is loaded once.
		Assert.Same(texture, second.Material.GetTexture("_MainTex"));

		UnityEngine.Object.Destroy(first.gameObject);
		EngineLoop.RunFrame();
		// The texture survives while any loader is left, including the one that shares second's
		// material.
		Assert.True(texture != null);
		MiscTextureMaterialLoader sharing = Loader(MiscTexture.Menu, second.Material);
		UnityEngine.Object.Destroy(second.gameObject);
		EngineLoop.RunFrame();
		Assert.True(texture != null);
		UnityEngine.Object.Destroy(sharing.gameObject);
		EngineLoop.RunFrame();
		// The engine's == reports the texture as destroyed once the last Menu loader is gone.
		Assert.True(texture == null);

		MiscTextureMaterialLoader gameplay = Loader(MiscTexture.Gameplay);
		texture = gameplay.Material.GetTexture("_MainTex");
		UnityEngine.Object.Destroy(gameplay.gameObject);
		EngineLoop.RunFrame();
		// A Gameplay texture outlives its last loader and goes only when UnloadAssetsOfType
		// unloads that type.
		Assert.True(texture != null);
		MiscTextureMaterialLoader.UnloadAssetsOfType(MiscTexture.Gameplay);
		Assert.True(texture == null);
	}

	[Fact]
	public void ReloadScene_LoadsTheBootSceneOnceAfterTheExpansionDownload()
	{
		Host.RegisterScenes();
		Core.expansionLoaded = false;
		Assert.NotNull(ResourcesManager.PrefabLoader.Load<DialogSelectionButton>(ResourcesManager.PrefabLoader.ID.DialogSelectionButton_Prefab));
		BootLoader.isReloadBtnShow = false;
		// With the expansion not loaded, a reload finishes the download and shows the boot scene.
		BootLoader.ReloadScene();
		EngineLoop.RunFrame();
		Assert.True(Core.expansionLoaded);
		Assert.Contains("| Download Complete", Host.ScreenText());
		BootLoader boot = UnityEngine.Object.FindObjectOfType<BootLoader>();
		Assert.NotNull(boot);

		BootLoader.ReloadScene();
		EngineLoop.RunFrames(2);
		// A second reload leaves the same BootLoader in place, so the boot scene is not loaded
		// again.
		Assert.Same(boot, UnityEngine.Object.FindObjectOfType<BootLoader>());
	}
}
