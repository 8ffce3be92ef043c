// Stand-in for the Unity engine's Resources and AssetBundle: assets are files under the
// "Resources" folder beside the program (or RESOURCES_PATH). By extension: .csv / .txt / .bytes
// give a TextAsset, .png a blank Texture2D of the image's size, .prefab a GameObject template.
// A prefab file holds one object a line, children indented two spaces under their parent:
//   Name [layer=8] [active=false] [pos=x,y,z]
//     + ComponentType field=value field="a text" ...
// A "+" line adds a component to the object above it. A value is parsed by the field's type
// (number, bool, enum, x,y,z vector, text); for a GameObject or component field it names a child
// path under the prefab's root, and the field gets that child or its component of the field's type.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static string folder
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("RESOURCES_PATH");
				return string.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, "Resources") : path;
			}
		}

		/// <summary>The asset at the path (without extension), the same object each time until it is
		/// unloaded; null when there is none.</summary>
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object asset) && asset != null) return asset;
			string dir = Path.Combine(folder, Path.GetDirectoryName(path) ?? string.Empty);
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			asset = Read(file);
			asset.name = Path.GetFileName(path);
			loaded[path] = asset;
			return asset;
		}
		public static Object Load(string path, Type type)
		{
			Object asset = Load(path);
			return asset != null && type.IsInstanceOfType(asset) ? asset : null;
		}

		public static void UnloadAsset(Object asset)
		{
			if (ReferenceEquals(asset, null)) return;
			foreach (var pair in loaded.Where(p => ReferenceEquals(p.Value, asset)).ToArray()) loaded.Remove(pair.Key);
			asset.destroyed = true;
		}
		/// <summary>Assets are freed one by one by UnloadAsset; the stand-in holds nothing else.</summary>
		public static void UnloadUnusedAssets() { }

		internal static Object Read(string file)
		{
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".png":
					byte[] png = File.ReadAllBytes(file);
					return new Texture2D(BigEndian(png, 16), BigEndian(png, 20));
				case ".prefab":
					return PrefabFile.Parse(File.ReadAllLines(file));
				default:
					return new TextAsset { text = File.ReadAllText(file) };
			}
		}
		static int BigEndian(byte[] b, int at) { return b.Length < at + 4 ? 0 : (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3]; }
	}

	public class AssetBundle : Object
	{
		public Object mainAsset;
		/// <summary>A bundle file holds one asset, read as a Resources file of its extension.</summary>
		public static AssetBundle CreateFromFile(string path)
		{
			return File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path), mainAsset = Resources.Read(path) } : null;
		}
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects && mainAsset != null) mainAsset.destroyed = true;
			destroyed = true;
		}
	}

	static class PrefabFile
	{
		internal static GameObject Parse(string[] lines)
		{
			var stack = new List<(int depth, GameObject go)>();
			var fields = new List<(Component c, string field, string value)>();
			GameObject root = null;
			foreach (string raw in lines)
			{
				if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
				int depth = (raw.Length - raw.TrimStart().Length) / 2;
				List<string> words = Split(raw.Trim());
				if (words[0] == "+")
				{
					GameObject owner = stack[stack.Count - 1].go;
					Type type = FindType(words[1]);
					Component c = (Component)Activator.CreateInstance(type, true);
					c.gameObject = owner; c.name = owner.name;
					owner.components.Add(c);
					foreach (string w in words.Skip(2)) { int eq = w.IndexOf('='); fields.Add((c, w.Substring(0, eq), w.Substring(eq + 1))); }
					continue;
				}
				while (stack.Count > 0 && stack[stack.Count - 1].depth >= depth) stack.RemoveAt(stack.Count - 1);
				GameObject go = new GameObject(words[0], true);
				foreach (string w in words.Skip(1))
				{
					int eq = w.IndexOf('=');
					string key = w.Substring(0, eq), value = w.Substring(eq + 1);
					if (key == "layer") go.layer = int.Parse(value, CultureInfo.InvariantCulture);
					else if (key == "active") go.activeSelfValue = bool.Parse(value);
					else if (key == "pos") go.transform.localPosition = (Vector3)Value(typeof(Vector3), value, null);
				}
				if (stack.Count > 0) { Transform parent = stack[stack.Count - 1].go.transform; go.transform.parentValue = parent; parent.children.Add(go.transform); }
				else root = go;
				stack.Add((depth, go));
			}
			foreach (var (c, field, value) in fields)
			{
				FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
				if (f == null) throw new FormatException("prefab " + root.name + ": " + c.GetType().Name + " has no field " + field);
				f.SetValue(c, Value(f.FieldType, value, root));
			}
			return root;
		}

		static List<string> Split(string line)
		{
			var words = new List<string>();
			var word = new System.Text.StringBuilder();
			bool quoted = false;
			foreach (char ch in line)
			{
				if (ch == '"') quoted = !quoted;
				else if (ch == ' ' && !quoted) { if (word.Length > 0) words.Add(word.ToString()); word.Clear(); }
				else word.Append(ch);
			}
			if (word.Length > 0) words.Add(word.ToString());
			return words;
		}

		static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
				if (t != null) return t;
			}
			throw new FormatException("prefab: no component type " + name);
		}

		static object Value(Type type, string value, GameObject root)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (type == typeof(string)) return value;
			if (type == typeof(int)) return int.Parse(value, inv);
			if (type == typeof(float)) return float.Parse(value, inv);
			if (type == typeof(bool)) return bool.Parse(value);
			if (type.IsEnum) return Enum.Parse(type, value);
			if (type == typeof(Vector3))
			{
				float[] v = value.Split(',').Select(x => float.Parse(x, inv)).ToArray();
				return new Vector3(v[0], v.Length > 1 ? v[1] : 0f, v.Length > 2 ? v[2] : 0f);
			}
			Transform t = root.transform.Find(value);
			if (t == null) throw new FormatException("prefab " + root.name + ": no child " + value);
			return type == typeof(GameObject) ? (object)t.gameObject : t.gameObject.GetComponent(type);
		}
	}
}
