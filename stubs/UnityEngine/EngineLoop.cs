// Stand-in for the Unity engine's player loop: the MonoBehaviour messages (Awake, OnEnable,
// Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy), coroutines, Invoke, Destroy at
// the end of the frame, scene loading by name, and instantiating a hierarchy. The host (stubs/Player,
// or a test) drives it with EngineLoop.RunFrame; time advances by a fixed step per frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public const float Step = 0.02f;
		static readonly List<Behaviour> behaviours = new List<Behaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<(string name, bool additive)> pendingLoads = new List<(string, bool)>();

		/// <summary>The host registers how each scene it can load by name is built.</summary>
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		internal static int SceneIndex(string name) { return scenes.Keys.ToList().IndexOf(name); }
		internal static string SceneName(int index) { return scenes.Keys.ElementAt(index); }

		/// <summary>Runs one frame: Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, then
		/// the destroys and scene loads that are due.</summary>
		public static void RunFrame()
		{
			Time.frameCount++;
			Time.deltaTime = Step;
			Time.time += Step;
			foreach (Behaviour b in Live())
				if (!b.started) { b.started = true; Call(b, "Start", null); }
			// FixedUpdate runs exactly once a frame here, while Unity runs it zero or more times a
			// frame on its own fixed timestep.
			foreach (Behaviour b in Live()) Call(b, "FixedUpdate", null);
			foreach (Behaviour b in Live()) Call(b, "Update", null);
			RunInvokes();
			foreach (Coroutine c in coroutines.ToArray()) if (c.Ready()) c.Step();
			foreach (Behaviour b in Live()) Call(b, "LateUpdate", null);
			EndOfFrame();
		}
		public static void RunFrames(int count) { for (int i = 0; i < count; i++) RunFrame(); }
		public static void RunSeconds(float seconds) { RunFrames(Mathf.CeilToInt(seconds / Step)); }
		/// <summary>Coroutines still running (a request waiting for its reply, a view entering).</summary>
		public static int coroutineCount { get { return coroutines.Count; } }

		/// <summary>Destroys every object and forgets all state, as a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			GameObject.all.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); pendingLoads.Clear();
			Time.time = 0f; Time.frameCount = 0; Input.Reset();
		}

		static IEnumerable<Behaviour> Live()
		{
			return behaviours.ToArray().Where(b => !b.destroyed && b.enabledValue && b.awoken && b.gameObject.activeInHierarchy);
		}

		internal static void Added(Behaviour b)
		{
			behaviours.Add(b);
			if (b.gameObject.activeInHierarchy) Wake(b);
		}
		static void Wake(Behaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
			if (b.enabledValue && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
		}
		internal static void ActivationChanged(GameObject go, bool active)
		{
			foreach (Behaviour b in go.GetComponents<Behaviour>())
			{
				if (active) Wake(b);
				else if (b.awoken && b.enabledValue) { Call(b, "OnDisable", null); StopOwned(b); }
			}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, active);
		}

		internal static MethodInfo Find(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				if (m != null) return m;
			}
			return null;
		}
		/// <summary>Calls a message by name, as the engine does; false when the object has no such method.</summary>
		internal static bool Call(Component target, string name, object arg)
		{
			if (!(target is MonoBehaviour mb)) return false;
			MethodInfo m = Find(target.GetType(), name);
			if (m == null) return false;
			object result;
			try
			{
				result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return true;
			}
			// Any message returning an IEnumerator is run as a coroutine here, including Awake,
			// Update and invoked methods, whereas Unity does this for Start but not for Awake or
			// Update.
			if (result is IEnumerator routine) Start(mb, routine);
			return true;
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			c.Step();
			return c;
		}
		internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToArray()) c.Finish();
		}
		static void StopOwned(Behaviour b) { if (b is MonoBehaviour mb) Stop(mb, c => true); }
		internal static void Remove(Coroutine c) { coroutines.Remove(c); }

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add((owner, method, Time.time + delay));
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && i.method == method);
		}
		static void RunInvokes()
		{
			foreach (var inv in invokes.ToArray())
			{
				if (inv.at > Time.time + 0.0001f || !invokes.Contains(inv)) continue;
				invokes.Remove(inv);
				if (inv.owner.destroyed || !inv.owner.gameObject.activeInHierarchy) continue;
				Call(inv.owner, inv.method, null);
			}
		}

		internal static void ScheduleDestroy(Object obj, float at) { destroys.Add((obj, at)); }
		static void EndOfFrame()
		{
			foreach (var d in destroys.ToArray())
			{
				if (d.at > Time.time + 0.0001f) continue;
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
			foreach (var load in pendingLoads.ToArray())
			{
				pendingLoads.Remove(load);
				if (!load.additive)
					foreach (GameObject go in GameObject.all.ToArray())
						if (go.transform.parent == null && !go.transform.root.gameObject.keepOnLoad) DestroyNow(go);
				Application.loadedLevelName = load.name;
				if (scenes.TryGetValue(load.name, out Action build)) build();
				else Debug.LogError("Scene '" + load.name + "' couldn't be loaded");
			}
		}
		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
				go.destroyed = true;
				GameObject.all.Remove(go);
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}
		static void DestroyComponent(Component c)
		{
			if (c is Behaviour b && b.awoken)
			{
				if (b.enabledValue && b.gameObject.activeInHierarchy) Call(b, "OnDisable", null);
				Call(b, "OnDestroy", null);
				StopOwned(b);
				behaviours.Remove(b);
			}
			c.destroyed = true;
		}

		internal static void LoadLevel(string name, bool additive) { pendingLoads.Add((name, additive)); }
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		object waitFor;
		float resumeAt;

		internal bool Ready()
		{
			if (done) return false;
			if (owner.destroyed) { Finish(); return false; }
			if (waitFor is Coroutine c) return c.done;
			if (waitFor is CustomYieldInstruction y) return !y.keepWaiting;
			return Time.time + 0.0001f >= resumeAt;
		}
		internal void Step()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { Finish(); return; }
			object current = routine.Current;
			waitFor = null;
			resumeAt = Time.time + 0.0001f;
			if (current is WaitForSeconds w) resumeAt = Time.time + w.seconds;
			else if (current is Coroutine || current is CustomYieldInstruction) waitFor = current;
			else if (current is IEnumerator nested) waitFor = EngineLoop.Start(owner, nested);
		}
		internal void Finish() { done = true; EngineLoop.Remove(this); }
	}

	/// <summary>Copies a hierarchy as Object.Instantiate does: new objects and components, field
	/// values copied, references inside the copied hierarchy pointed at the copies.</summary>
	internal static class Prefab
	{
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = Copy(original, null, map);
			foreach (object o in map.Values)
				if (o is Component c && !(c is Transform)) Remap(c, map);
			Register(copy);
			return copy;
		}
		static GameObject Copy(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name, true);
			go.name = parent == null ? src.name + "(Clone)" : src.name;
			go.activeSelfValue = src.activeSelfValue; go.tag = src.tag; go.layer = src.layer;
			map[src] = go;
			Transform t = go.transform;
			map[src.transform] = t;
			t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
			if (parent != null) { t.parentValue = parent; parent.children.Add(t); }
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				// Every instance field is copied, private and non-serialized ones too, and
				// reference values such as lists are shared with the original, while Unity's
				// Instantiate copies only serialized fields and gives the copy its own lists.
				foreach (FieldInfo f in Fields(c.GetType())) f.SetValue(n, f.GetValue(c));
				n.gameObject = go; n.name = go.name; n.destroyed = false;
				if (n is Behaviour b) { b.awoken = false; b.started = false; }
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children.ToArray()) Copy(child.gameObject, t, map);
			return go;
		}
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly || t.Assembly != typeof(Object).Assembly) yield return f;
		}
		static void Remap(Component c, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in Fields(c.GetType()))
			{
				if (f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
				object v = f.GetValue(c);
				// Only a field that points straight at an object in the hierarchy, or an array of
				// such objects, is pointed at the copy; a List of them keeps pointing at the
				// originals, unlike Unity, which remaps references inside serialized lists too.
				if (v != null && map.TryGetValue(v, out object m)) f.SetValue(c, m);
				else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
				{
					Array n = (Array)a.Clone();
					for (int i = 0; i < n.Length; i++) { object e = n.GetValue(i); if (e != null && map.TryGetValue(e, out object me)) n.SetValue(me, i); }
					f.SetValue(c, n);
				}
			}
		}
		static void Register(GameObject go)
		{
			go.isTemplate = false;
			GameObject.all.Add(go);
			foreach (Transform child in go.transform.children.ToArray()) Register(child.gameObject);
			if (go.transform.parent == null) WakeAll(go);
		}
		static void WakeAll(GameObject go)
		{
			foreach (Behaviour b in go.GetComponents<Behaviour>()) EngineLoop.Added(b);
			foreach (Transform child in go.transform.children.ToArray()) WakeAll(child.gameObject);
		}
	}
}
