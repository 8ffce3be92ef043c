// Stand-in for the Unity engine: Debug, Time, Application, PlayerPrefs, Random, the inspector
// attributes, and the plain components the game touches (Renderer, Material, Camera, ...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>
		/// Fixed true here, while in Unity it is true only in the editor and in development builds.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
	}

	public static class Time
	{
		/// <summary>
		/// Time and deltaTime move only when the host runs a frame, by EngineLoop.Step each, unlike
		/// Unity, where they follow the real clock.
		/// </summary>
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = EngineLoop.Step;
		public static int frameCount { get; internal set; }
	}

	public enum ThreadPriority { Low, Normal }

	public static class Application
	{
		/// <summary>The data folder: UNITY_DATA_PATH, else "PlayerData" under the current folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.CurrentDirectory, "PlayerData");
				Directory.CreateDirectory(path);
				return path;
			}
		}
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static int targetFrameRate = -1;
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;
		public static void LoadLevel(string name) { EngineLoop.LoadLevel(name, false); }
		/// <summary>A scene's index is its place in the order the host registered the scenes.</summary>
		public static int loadedLevel { get { return EngineLoop.SceneIndex(loadedLevelName); } }
		public static void LoadLevel(int index) { EngineLoop.LoadLevel(EngineLoop.SceneName(index), false); }
		/// <summary>
		/// Returns nothing here, where Unity returns an AsyncOperation to wait on.
		/// </summary>
		public static void LoadLevelAdditiveAsync(string name) { EngineLoop.LoadLevel(name, true); }
		public static void OpenURL(string url) { Debug.Log("[OpenURL] " + url); }
	}

	/// <summary>Kept in the file "PlayerPrefs.txt" of the data folder, so a later start sees the values.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string folder;
		static Dictionary<string, string> Values
		{
			get
			{
				string now = Application.persistentDataPath;
				if (values == null || folder != now)
				{
					folder = now;
					values = new Dictionary<string, string>();
					string file = Path.Combine(now, "PlayerPrefs.txt");
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
						}
				}
				return values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { char n = s[++i]; sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n); }
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		}
		/// <summary>
		/// The file is written only here: unlike Unity, nothing is saved when the application
		/// quits, so values set without Save are lost.
		/// </summary>
		public static void Save()
		{
			File.WriteAllLines(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"),
				Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }

	public class TextAsset : Object
	{
		public string text;
		/// <summary>
		/// These are the UTF-8 bytes of text here, while Unity gives the asset file's raw bytes,
		/// which need not be text.
		/// </summary>
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text ?? string.Empty); } }
	}

	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		/// <summary>The texture slots the material's shader has.</summary>
		public readonly HashSet<string> properties = new HashSet<string> { "_MainTex", "_AlphaTex" };
		public Color color = Color.white;
		public Shader shader = new Shader("Diffuse");
		public Material() { name = "Material"; }
		/// <summary>
		/// Textures are not copied here, unlike Unity's copy constructor, which copies every
		/// property of the source.
		/// </summary>
		public Material(Material source) { name = source.name; color = source.color; shader = source.shader; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public bool HasProperty(string property) { return properties.Contains(property); }
		public Texture GetTexture(string property) { return textures.TryGetValue(property, out Texture t) ? t : null; }
		public void SetTexture(string property, Texture texture) { textures[property] = texture; }
		public void SetTextureOffset(string property, Vector2 offset) { }
	}

	public class Renderer : Component
	{
		Material materialValue;
		public bool enabled = true;
		public Material sharedMaterial;
		/// <summary>The renderer's own copy of the shared material, made on first use, named "(Instance)".</summary>
		public Material material
		{
			get
			{
				if (materialValue == null)
				{
					materialValue = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
					materialValue.name = (sharedMaterial == null ? "Default-Material" : sharedMaterial.name) + " (Instance)";
				}
				return materialValue;
			}
			set { materialValue = value; }
		}
		/// <summary>The area drawn: a TextMesh beside it lays out its text (rich-text tags hidden) a
		/// characterSize square a character, lines lineSpacing apart; else nothing.</summary>
		public Bounds bounds
		{
			get
			{
				TextMesh tm = GetComponent<TextMesh>();
				if (tm == null || string.IsNullOrEmpty(tm.text)) return new Bounds(transform.position, Vector3.zero);
				string[] lines = System.Text.RegularExpressions.Regex.Replace(tm.text, "<[^>]*>", "").Split('\n');
				int longest = 0;
				foreach (string line in lines) longest = Math.Max(longest, line.Length);
				Vector3 size = new Vector3(longest * tm.characterSize, lines.Length * tm.characterSize * tm.lineSpacing, 0f);
				return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
			}
		}
	}
	public class MeshRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer { }

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Any name counts as played and isPlaying stays true for good, while Unity returns false
		/// for a clip it lacks and clears isPlaying when playback ends.
		/// </summary>
		public bool Play(string name) { isPlaying = true; return true; }
	}
}

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>
		/// A zero-size box at the object's position, where Unity gives the collider's world-space
		/// extent.
		/// </summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}
}
