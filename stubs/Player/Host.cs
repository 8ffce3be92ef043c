// The host's part of the game (what the phone and the engine's player do): it builds the scenes
// the game loads by name as plain GameObjects, runs the frame loop at about real time, tells what
// is on screen, and feeds taps (through Input, so the game's ButtonDetection delivers them), the
// keyboard and the back key.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Host
{
	/// <summary>"BootLoader": the boot object with its camera. "CoreScene": the menu camera with
	/// ButtonDetection, the menu layer and the core.</summary>
	public static void RegisterScenes()
	{
		EngineLoop.RegisterScene("BootLoader", delegate() {
			GameObject boot = new GameObject("BootLoader");
			boot.AddComponent<Camera>();
			boot.AddComponent<BootLoader>();
		});
		EngineLoop.RegisterScene("CoreScene", delegate() {
			GameObject cam = new GameObject("MenuCamera");
			cam.transform.position = new Vector3(Screen.width / 2f, -Screen.height / 2f, -500f);
			cam.AddComponent<Camera>();
			cam.AddComponent<ButtonDetection>();
			UICamControl control = cam.AddComponent<UICamControl>();
			GameObject menu = new GameObject("MenuLayer");
			MenuLayer layer = menu.AddComponent<MenuLayer>();
			layer.overlay = Child(menu, "Overlay", Vector3.zero);
			layer.androidBorder_GO = Child(menu, "AndroidBorder", Vector3.zero).AddComponent<MeshRenderer>();
			layer.androidBorder_GO.enabled = false;
			layer.userInfo_TM = Child(menu, "UserInfo", new Vector3(320f, -40f, 0f)).AddComponent<TextMesh>();
			new GameObject("Core").AddComponent<Core>().menuCamControl = control;
			GameObject push = new GameObject("AndroidNotification");
			push.AddComponent<AndroidNotificationManager>();
			push.AddComponent<AndroidNoticaitonListener>();
		});
	}

	static GameObject Child(GameObject parent, string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		return go;
	}

	/// <summary>Starts the game as the phone does: the first scene is the boot loader.</summary>
	public static void Launch()
	{
		RegisterScenes();
		Application.LoadLevel("BootLoader");
		Settle();
	}

	/// <summary>Runs frames until the screen has stayed the same for half a second of game time
	/// and no coroutine is running (twenty seconds at most).</summary>
	public static void Settle()
	{
		string last = null;
		int same = 0;
		for (int i = 0; i < 1000 && same < 25; i++)
		{
			EngineLoop.RunFrame();
			Thread.Sleep(5);
			string now = ScreenText();
			same = now == last && EngineLoop.coroutineCount == 0 ? same + 1 : 0;
			last = now;
		}
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Mathf.CeilToInt(seconds / EngineLoop.Step); i++)
		{
			EngineLoop.RunFrame();
			Thread.Sleep(5);
		}
		Settle();
	}

	static IEnumerable<string> Texts(GameObject root)
	{
		return root.GetComponentsInChildren<TextMesh>().Select(t => t.text).Where(t => !string.IsNullOrEmpty(t));
	}

	static GameObject DialogRoot
	{
		get { return DialogBuilder.current != null && DialogBuilder.current.root != null ? DialogBuilder.current.root : null; }
	}

	/// <summary>The open dialog (title, message, rows, buttons), then the other texts on screen.</summary>
	public static string ScreenText()
	{
		StringBuilder sb = new StringBuilder();
		GameObject dialog = DialogRoot;
		if (dialog != null)
		{
			sb.AppendLine("+-- Dialog ---------------------------------");
			foreach (Transform part in dialog.transform)
			{
				string text = string.Join(" ", Texts(part.gameObject)), name = part.gameObject.name;
				if (text.Length == 0) continue;
				sb.AppendLine(name == "Button" ? "| [" + text + "]" : name == "Title" || name == "Message" ? "| " + text : "|   " + text);
			}
			sb.AppendLine("+-------------------------------------------");
		}
		foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>())
		{
			if (!string.IsNullOrEmpty(t.text) && (dialog == null || !t.transform.IsChildOf(dialog.transform)))
			{
				sb.AppendLine(t.text);
			}
		}
		return sb.ToString();
	}

	/// <summary>Taps where the text is shown (in the open dialog, if any): exact text first, then
	/// a text that starts with the label, then one that holds it. False when no such text is shown.</summary>
	public static bool Tap(string label)
	{
		GameObject dialog = DialogRoot;
		TextMesh[] shown = UnityEngine.Object.FindObjectsOfType<TextMesh>()
			.Where(t => dialog == null || t.transform.IsChildOf(dialog.transform)).ToArray();
		StringComparison ic = StringComparison.OrdinalIgnoreCase;
		TextMesh target = shown.FirstOrDefault(t => string.Equals(t.text.Trim(), label.Trim(), ic))
			?? shown.FirstOrDefault(t => t.text.StartsWith(label, ic))
			?? shown.FirstOrDefault(t => label.Length > 0 && t.text.IndexOf(label, ic) >= 0);
		ButtonDetection detection = UnityEngine.Object.FindObjectOfType<ButtonDetection>();
		if (target == null || detection == null) return false;
		Input.Tap(detection.camera.WorldToScreenPoint(target.transform.position));
		Settle();
		return true;
	}

	/// <summary>Types into the open keyboard; false when none is open.</summary>
	public static bool Type(string text)
	{
		bool typed = TouchScreenKeyboard.Type(text);
		Settle();
		return typed;
	}

	/// <summary>A push as the device delivers it: the OS plug-in's SendMessage to the notification
	/// object, and Firebase's message event with the push's fields as data.</summary>
	public static bool Push(string json)
	{
		GameObject target = GameObject.Find("AndroidNotification");
		if (target == null) return false;
		target.SendMessage("OnPushReceived", json);
		Firebase.Messaging.FirebaseMessage message = new Firebase.Messaging.FirebaseMessage();
		foreach (var pair in System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, System.Text.Json.JsonElement>>(json))
		{
			message.Data[pair.Key] = pair.Value.ToString();
		}
		Firebase.Messaging.FirebaseMessaging.Receive(message);
		Settle();
		return true;
	}

	/// <summary>The user opens a OneSignal notification whose additional data holds key = value.</summary>
	public static void Notify(string key, string value)
	{
		OneSignalPush.OSNotificationOpenedResult opened = new OneSignalPush.OSNotificationOpenedResult();
		opened.notification.payload.body = key + "=" + value;
		opened.notification.payload.additionalData = new Dictionary<string, object> { { key, value } };
		OneSignalPush.OneSignal.Open(opened);
		Settle();
	}

	/// <summary>The device's back key, as the current view hears it.</summary>
	public static void Back()
	{
		if (ViewController.currentView != null)
		{
			ViewController.currentView.SendMessage("BackPressed", null, SendMessageOptions.DontRequireReceiver);
		}
		Settle();
	}
}
