// Stand-in for the iTween tweening plug-in: MoveTo over time (keys "x", "y", "z", "time",
// "delay", "islocal", and "onupdate" / "oncomplete" given as System.Action<object>), Stop and Hash.
// The move is linear; the tween is a component on the moved object, run by the engine's Update.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	Vector3 from, to;
	bool local;
	float time, delay, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		tween.from = tween.local ? target.transform.localPosition : target.transform.position;
		tween.to = tween.from;
		if (args.ContainsKey("x")) tween.to.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) tween.to.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) tween.to.z = Convert.ToSingle(args["z"]);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.Finish(false);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float t = time <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / time);
		Vector3 p = Vector3.Lerp(from, to, t);
		if (local) transform.localPosition = p; else transform.position = p;
		Call("onupdate", p);
		if (t >= 1f) Finish(true);
	}

	void Finish(bool complete)
	{
		if (destroyedTween) return;
		destroyedTween = true;
		enabled = false;
		Destroy(this);
		if (complete) Call("oncomplete", null);
	}
	bool destroyedTween;

	void Call(string key, object value)
	{
		if (args.ContainsKey(key) && args[key] is Action<object> action) action(value);
	}
}
