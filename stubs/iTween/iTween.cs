// Stand-in for iTween: Hash-driven tweens that really run in the player loop (linear), with onupdate/oncomplete sent by name.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutCubic, easeInOutExpo, easeInOutBack, easeOutBack, easeInBack, spring, punch }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		// An odd trailing argument is silently dropped here, whereas real iTween logs an error and
		// returns null when the argument count is odd.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString().ToLower()] = args[i + 1];
		return h;
	}

	static float F(Hashtable h, string key, float def) { return h.Contains(key) ? Convert.ToSingle(h[key]) : def; }

	// one running tween: apply(t) for t in 0..1 after the delay, then oncomplete by name
	static void Run(GameObject go, Hashtable h, Action begin, Action<float> apply)
	{
		float time = F(h, "time", 1f), delay = F(h, "delay", 0f), passed = 0f;
		string loop = h.Contains("looptype") ? h["looptype"].ToString() : "none";
		bool begun = false;
		PlayerLoop.AddTicker(() =>
		{
			if (go == null) return false;
			passed += Time.deltaTime;
			if (passed < delay) return true;
			if (!begun) { begun = true; if (begin != null) begin(); }
			// Any easetype is ignored, so every tween here is linear; real iTween applies the
			// requested ease, easeOutExpo when none is given.
			float t = time <= 0f ? 1f : (passed - delay) / time;
			if (loop == "pingPong") { apply(Mathf.PingPong(t, 1f)); return true; }
			if (loop == "loop") { apply(t - Mathf.Floor(t)); return true; }
			apply(Mathf.Clamp01(t));
			if (t < 1f) return true;
			if (h.Contains("oncomplete"))
			{
				GameObject target = h.Contains("oncompletetarget") ? (GameObject)h["oncompletetarget"] : go;
				if (h.Contains("oncompleteparams")) target.SendMessage(h["oncomplete"].ToString(), h["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
				else target.SendMessage(h["oncomplete"].ToString(), SendMessageOptions.DontRequireReceiver);
			}
			return false;
		});
	}

	static Vector3 Axes(Hashtable h, Vector3 v)
	{
		if (h.Contains("x")) v.x = F(h, "x", 0f);
		if (h.Contains("y")) v.y = F(h, "y", 0f);
		if (h.Contains("z")) v.z = F(h, "z", 0f);
		return v;
	}

	public static void ValueTo(GameObject go, Hashtable h)
	{
		float from = F(h, "from", 0f), to = F(h, "to", 0f);
		GameObject target = h.Contains("onupdatetarget") ? (GameObject)h["onupdatetarget"] : go;
		// Only ValueTo sends onupdate in this stub; real iTween sends it from every tween type.
		Run(go, h, null, t => { if (h.Contains("onupdate")) target.SendMessage(h["onupdate"].ToString(), from + (to - from) * t, SendMessageOptions.DontRequireReceiver); });
	}

	public static void MoveTo(GameObject go, Hashtable h)
	{
		Transform tr = go.transform;
		bool local = h.Contains("islocal") && (bool)h["islocal"];
		Vector3[] path = h.Contains("path") ? (Vector3[])h["path"] : null;
		Vector3 from = Vector3.zero, to = Vector3.zero;
		Run(go, h, () => { from = local ? tr.localPosition : tr.position; to = Axes(h, from); }, t =>
		{
			Vector3 p;
			if (path != null && path.Length > 0)
			{
				// Path points are joined by straight segments at equal shares of t, whereas real
				// iTween follows a smooth curve through them.
				float s = t * (path.Length - 1);
				int i = Mathf.Min((int)s, Math.Max(path.Length - 2, 0));
				p = path.Length == 1 ? path[0] : Vector3.Lerp(path[i], path[i + 1], s - i);
			}
			else p = Vector3.LerpUnclamped(from, to, t);
			if (local) tr.localPosition = p; else tr.position = p;
		});
	}

	public static void MoveBy(GameObject go, Hashtable h)
	{
		Transform tr = go.transform;
		Vector3 from = Vector3.zero;
		Run(go, h, () => from = tr.localPosition, t => tr.localPosition = from + Axes(h, Vector3.zero) * t);
	}

	public static void RotateBy(GameObject go, Hashtable h)
	{
		Transform tr = go.transform;
		Vector3 from = Vector3.zero;
		Run(go, h, () => from = tr.localEulerAngles, t => tr.localEulerAngles = from + Axes(h, Vector3.zero) * 360f * t);
	}

	public static void RotateFrom(GameObject go, Hashtable h)
	{
		Transform tr = go.transform;
		Vector3 to = tr.localEulerAngles, from = Axes(h, to);
		tr.localEulerAngles = from;
		Run(go, h, null, t => tr.localEulerAngles = Vector3.LerpUnclamped(from, to, t));
	}

	public static void ScaleFrom(GameObject go, Hashtable h)
	{
		Transform tr = go.transform;
		Vector3 to = tr.localScale, from = Axes(h, to);
		tr.localScale = from;
		Run(go, h, null, t => tr.localScale = Vector3.LerpUnclamped(from, to, t));
	}
	public static void ScaleFrom(GameObject go, Vector3 from, float time) { ScaleFrom(go, Hash("x", from.x, "y", from.y, "z", from.z, "time", time)); }

	public static void ScaleTo(GameObject go, Vector3 to, float time)
	{
		Transform tr = go.transform;
		Vector3 from = Vector3.zero;
		Run(go, Hash("time", time), () => from = tr.localScale, t => tr.localScale = Vector3.LerpUnclamped(from, to, t));
	}

	// punch and shake wobble around the start value and end on it
	public static void PunchScale(GameObject go, Vector3 amount, float time)
	{
		Transform tr = go.transform;
		Vector3 from = tr.localScale;
		Run(go, Hash("time", time), null, t => tr.localScale = from + amount * Mathf.Sin(t * Mathf.PI) * (1f - t));
	}
	public static void ShakePosition(GameObject go, Vector3 amount, float time)
	{
		Transform tr = go.transform;
		Vector3 from = tr.localPosition;
		Run(go, Hash("time", time), null, t => tr.localPosition = t >= 1f ? from : from + Vector3.Scale(amount, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (1f - t));
	}
	public static void ShakeScale(GameObject go, Vector3 amount, float time)
	{
		Transform tr = go.transform;
		Vector3 from = tr.localScale;
		Run(go, Hash("time", time), null, t => tr.localScale = t >= 1f ? from : from + amount * UnityEngine.Random.Range(-1f, 1f) * (1f - t));
	}

	public static void AudioTo(GameObject go, float volume, float pitch, float time)
	{
		AudioSource a = go.GetComponent<AudioSource>();
		if (a == null) return;
		float v0 = 0f, p0 = 0f;
		Run(go, Hash("time", time), () => { v0 = a.volume; p0 = a.pitch; }, t => { a.volume = v0 + (volume - v0) * t; a.pitch = p0 + (pitch - p0) * t; });
	}
}
