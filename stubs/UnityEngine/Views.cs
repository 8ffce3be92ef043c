// Stand-in for the Unity engine parts the game's screens use: TextMesh, BoxCollider and its
// Bounds, the on-screen keyboard (TouchScreenKeyboard), the platform's Social API (Game Center
// on iOS), the Screen's size and AudioClip. The host feeds the keyboard: it sets the open
// keyboard's text and marks it done.
using System;

namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = string.Empty;
		public TextAnchor anchor = TextAnchor.UpperLeft;
		public float characterSize = 1f;
		public float lineSpacing = 1f;
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center = Vector3.zero;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
	}

	public enum TouchScreenKeyboardType { Default, NumberPad }

	public class TouchScreenKeyboard
	{
		/// <summary>The keyboard on screen, if any: the host types into it.</summary>
		public static TouchScreenKeyboard current { get; private set; }
		public string text;
		public bool done;
		bool activeValue = true;

		public bool active
		{
			get { return activeValue; }
			set { activeValue = value; if (!value && current == this) current = null; }
		}

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false)
		{
			current = new TouchScreenKeyboard { text = text ?? string.Empty };
			Debug.Log("[Keyboard] open (" + type + "): " + current.text);
			return current;
		}

		/// <summary>The host's entry: the typed text replaces the keyboard's text and closes it.</summary>
		public static bool Type(string text)
		{
			if (current == null) return false;
			current.text = text;
			current.done = true;
			return true;
		}
	}

	public class LocalUser
	{
		public bool authenticated { get; private set; }
		/// <summary>The device's sign-in is not here: the stand-in signs the player in.</summary>
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("[Social] signed in");
			if (callback != null) callback(true);
		}
	}

	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
		public static void ShowLeaderboardUI() { Debug.Log("[Social] shows the leaderboard"); }
		public static void ShowAchievementsUI() { Debug.Log("[Social] shows the achievements"); }
	}
}

namespace UnityEngine
{
	/// <summary>The host's screen, the size the menus are designed for.</summary>
	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	public class AudioClip : Object
	{
	}
}
