// Stand-in for LeanTween: tweens of position, scale, rotation and values that really run in the player loop (linear).
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { notUsed, linear, easeInBack, easeOutBack, easeInOutBack, easeInCirc, easeOutCirc, easeInOutCirc, easeInCubic, easeOutCubic, easeInOutCubic, easeInExpo, easeOutExpo, easeInOutExpo, easeInOutBounce, easeOutElastic, easeInOutElastic, pingPong, clamp, once }

public class LTDescr
{
	internal GameObject target;
	internal float time, delay, passed;
	internal Action start;
	internal Action<float> apply;
	internal Action onComplete;
	internal LeanTweenType loopType = LeanTweenType.once;
	internal bool cancelled, begun, ignoreTimeScale;

	/// <summary>
	/// The ease is ignored here, so every tween moves linearly; LeanTween itself shapes the motion
	/// with the chosen curve.
	/// </summary>
	public LTDescr setEase(LeanTweenType ease) { return this; }
	public LTDescr setOnComplete(Action a) { onComplete = a; return this; }
	public LTDescr setLoopType(LeanTweenType t) { loopType = t; return this; }
	public LTDescr setLoopClamp() { loopType = LeanTweenType.clamp; return this; }
	public LTDescr setIgnoreTimeScale(bool ignore) { ignoreTimeScale = ignore; return this; }

	internal bool Tick()
	{
		if (cancelled || target == null) return false;
		passed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (passed < delay) return true;
		if (!begun) { begun = true; if (start != null) start(); }
		float t = time <= 0f ? 1f : (passed - delay) / time;
		if (loopType == LeanTweenType.pingPong) { apply(Mathf.PingPong(t, 1f)); return true; }
		if (loopType == LeanTweenType.clamp) { apply(t - Mathf.Floor(t)); return true; }
		apply(Mathf.Clamp01(t));
		if (t < 1f) return true;
		if (onComplete != null) onComplete();
		return false;
	}
}

public static class LeanTween
{
	static List<LTDescr> running = new List<LTDescr>();

	static LTDescr Add(GameObject go, float time, Action start, Action<float> apply)
	{
		LTDescr d = new LTDescr { target = go, time = time, start = start, apply = apply };
		running.Add(d);
		PlayerLoop.AddTicker(() => { bool k = d.Tick(); if (!k) running.Remove(d); return k; });
		return d;
	}

	static LTDescr Vec(GameObject go, float time, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> to)
	{
		Vector3 from = Vector3.zero, end = Vector3.zero;
		return Add(go, time, () => { from = get(); end = to(from); }, t => set(Vector3.LerpUnclamped(from, end, t)));
	}

	// one axis only: tweens of the other axes of the same object run beside it
	static LTDescr Axis(GameObject go, float time, Func<Vector3> get, Action<Vector3> set, int axis, float to)
	{
		float from = 0f;
		return Add(go, time, () => from = get()[axis], t => { Vector3 v = get(); v[axis] = from + (to - from) * t; set(v); });
	}

	public static LTDescr move(GameObject go, Vector3 to, float time) { Transform t = go.transform; return Vec(go, time, () => t.position, v => t.position = v, f => to); }
	public static LTDescr moveX(GameObject go, float to, float time) { Transform t = go.transform; return Axis(go, time, () => t.position, v => t.position = v, 0, to); }
	public static LTDescr moveY(GameObject go, float to, float time) { Transform t = go.transform; return Axis(go, time, () => t.position, v => t.position = v, 1, to); }
	public static LTDescr moveZ(GameObject go, float to, float time) { Transform t = go.transform; return Axis(go, time, () => t.position, v => t.position = v, 2, to); }
	public static LTDescr moveLocal(GameObject go, Vector3 to, float time) { Transform t = go.transform; return Vec(go, time, () => t.localPosition, v => t.localPosition = v, f => to); }
	public static LTDescr moveLocalX(GameObject go, float to, float time) { Transform t = go.transform; return Axis(go, time, () => t.localPosition, v => t.localPosition = v, 0, to); }
	public static LTDescr moveLocalY(GameObject go, float to, float time) { Transform t = go.transform; return Axis(go, time, () => t.localPosition, v => t.localPosition = v, 1, to); }
	public static LTDescr moveLocalZ(GameObject go, float to, float time) { Transform t = go.transform; return Axis(go, time, () => t.localPosition, v => t.localPosition = v, 2, to); }
	public static LTDescr scale(GameObject go, Vector3 to, float time) { Transform t = go.transform; return Vec(go, time, () => t.localScale, v => t.localScale = v, f => to); }
	public static LTDescr scaleX(GameObject go, float to, float time) { Transform t = go.transform; return Axis(go, time, () => t.localScale, v => t.localScale = v, 0, to); }
	public static LTDescr scaleY(GameObject go, float to, float time) { Transform t = go.transform; return Axis(go, time, () => t.localScale, v => t.localScale = v, 1, to); }
	public static LTDescr rotate(GameObject go, Vector3 to, float time) { Transform t = go.transform; return Vec(go, time, () => t.eulerAngles, v => t.eulerAngles = v, f => to); }
	public static LTDescr rotateX(GameObject go, float to, float time) { Transform t = go.transform; return Axis(go, time, () => t.eulerAngles, v => t.eulerAngles = v, 0, to); }
	public static LTDescr rotateAround(GameObject go, Vector3 axis, float degrees, float time)
	{
		Transform tr = go.transform;
		Quaternion from = Quaternion.identity;
		return Add(go, time, () => from = tr.localRotation, t => tr.localRotation = from * Quaternion.AngleAxis(degrees * t, axis));
	}
	public static LTDescr value(GameObject go, Action<float> callback, float from, float to, float time)
	{
		return Add(go, time, null, t => callback(from + (to - from) * t));
	}
	public static void cancel(GameObject go)
	{
		foreach (LTDescr d in running.ToArray()) if (d.target == go) { d.cancelled = true; running.Remove(d); }
	}
}
