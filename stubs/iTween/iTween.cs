// Stand-in for the iTween tweening plug-in: MoveTo over time (keys "x", "y", "z", "time",
// "delay", "islocal", and "onupdate" / "oncomplete" given as System.Action<object>), ValueTo (keys
// "from", "to": onupdate gets the float), FadeTo (key "alpha": the renderer's material alpha), "looptype" (pingPong: the tween runs until
// stopped), Stop and Hash. Every ease is linear; the tween is a component on its object, run by the
// engine's Update.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	Vector3 from, to;
	float fromValue, toValue;
	bool local, isValue, isFade;
	LoopType loopType;

	public enum EaseType
	{
		easeInCubic,
		easeOutCubic,
		easeInOutQuart
	}

	public enum LoopType
	{
		none,
		pingPong
	}
	float time, delay, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = Begin(target, args);
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.from = tween.local ? target.transform.localPosition : target.transform.position;
		tween.to = tween.from;
		if (args.ContainsKey("x")) tween.to.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) tween.to.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) tween.to.z = Convert.ToSingle(args["z"]);
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = Begin(target, args);
		tween.isValue = true;
		tween.fromValue = Convert.ToSingle(args["from"]);
		tween.toValue = Convert.ToSingle(args["to"]);
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		iTween tween = Begin(target, args);
		tween.isFade = true;
		tween.fromValue = target.renderer.material.color.a;
		tween.toValue = Convert.ToSingle(args["alpha"]);
	}

	static iTween Begin(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		tween.loopType = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		return tween;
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
		if (isFade)
		{
			Color c = renderer.material.color;
			c.a = fromValue + (toValue - fromValue) * t;
			renderer.material.color = c;
		}
		else if (isValue)
		{
			Call("onupdate", fromValue + (toValue - fromValue) * t);
		}
		else
		{
			Vector3 p = Vector3.Lerp(from, to, t);
			if (local) transform.localPosition = p; else transform.position = p;
			Call("onupdate", p);
		}
		if (t < 1f) return;
		if (loopType == LoopType.none)
		{
			Finish(true);
			return;
		}
		elapsed = delay;
		(from, to) = (to, from);
		(fromValue, toValue) = (toValue, fromValue);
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
