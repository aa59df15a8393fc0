// Stand-in for NGUI (the project's modified copy): widgets hold what is set on them; tweens run in the player loop;
// NGUITools.PlaySound records the clip; Localization returns the text for a key from a loaded table, else the key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	[System.Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative, absolute;
		public void Set(float relative, float absolute) { this.relative = relative; this.absolute = absolute; }
		public void Set(Transform target, float relative, float absolute) { this.target = target; Set(relative, absolute); }
	}
	public float alpha = 1f;
	public AnchorPoint leftAnchor = new AnchorPoint(), rightAnchor = new AnchorPoint(), bottomAnchor = new AnchorPoint(), topAnchor = new AnchorPoint();
}

public class UIWidget : UIRect
{
	public int width = 100;
	public int height = 100;
	public int depth;
	public Color color = Color.white;
	/// <summary>
	/// Empty here; NGUI's UpdateAnchors repositions the widget from its anchor points.
	/// </summary>
	public void UpdateAnchors() { }
}

public class UILabel : UIWidget
{
	public enum Crispness { Never, OnDesktop, Always }
	public string text = "";
	public Crispness keepCrispWhenShrunk = Crispness.OnDesktop;
	public int spacingX, spacingY;
	public Color effectColor = Color.black;
	public Color gradientTop = Color.white, gradientBottom = Color.white;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
}

/// <summary>NGUI's tween base: moves a value from 'from' to 'to' over 'duration' in the player loop.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float passed;
	protected abstract void OnUpdate(float t);
	void Update()
	{
		passed += Time.deltaTime;
		float t = duration <= 0f ? 1f : Mathf.Clamp01(passed / duration);
		OnUpdate(t);
		if (t >= 1f) enabled = false;
	}
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tw = go.GetComponent<T>() ?? go.AddComponent<T>();
		tw.duration = duration;
		tw.passed = 0f;
		tw.enabled = true;
		return tw;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void OnUpdate(float t)
	{
		UIRect r = GetComponent<UIRect>();
		if (r != null) r.alpha = from + (to - from) * t;
	}
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		UIRect r = go.GetComponent<UIRect>();
		TweenAlpha tw = Begin<TweenAlpha>(go, duration);
		tw.from = r != null ? r.alpha : 1f;
		tw.to = alpha;
		return tw;
	}
}

public class TweenWidth : UITweener
{
	public int from, to;
	protected override void OnUpdate(float t) { GetComponent<UIWidget>().width = Mathf.RoundToInt(from + (to - from) * t); }
	public static TweenWidth Begin(UIWidget widget, float duration, int width)
	{
		TweenWidth tw = Begin<TweenWidth>(widget.gameObject, duration);
		tw.from = widget.width;
		tw.to = width;
		return tw;
	}
}

public static class NGUITools
{
	public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1f); }
	public static AudioSource PlaySound(AudioClip clip, float volume)
	{
		// Plays nothing and returns null; NGUI plays the clip and returns the AudioSource it used.
		if (clip != null) PlayerLoop.Played.Add(clip);
		return null;
	}
}

public static class Localization
{
	static Dictionary<string, string[]> table;
	static string[] languages = new string[0];
	public static string language = "English";

	// the table NGUI loads: Resources/Localization.csv, "KEY,English,Chinese,..." with a header row
	static void Load()
	{
		table = new Dictionary<string, string[]>();
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv");
		if (!File.Exists(file)) return;
		string[] lines = File.ReadAllLines(file);
		if (lines.Length == 0) return;
		languages = lines[0].Split(',').Skip(1).ToArray();
		foreach (string l in lines.Skip(1))
		{
			// Splits on every comma with no quote handling, so a text that contains a comma is
			// cut; NGUI's reader honours quoted CSV fields.
			string[] cells = l.Split(',');
			if (cells.Length > 1) table[cells[0]] = cells.Skip(1).ToArray();
		}
	}

	public static string Get(string key)
	{
		if (table == null) Load();
		string[] row;
		int i = Array.IndexOf(languages, language);
		if (i >= 0 && table.TryGetValue(key, out row) && i < row.Length) return row[i];
		return key;
	}
}

public class UIFont : MonoBehaviour { }

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	// the project's modified NGUI: whether the button tints itself when pressed or disabled
	public bool CanchangeColor = true;
	public Color disabledColor = Color.gray;
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class UITable : MonoBehaviour
{
	/// <summary>
	/// Empty here; NGUI's UITable lays its children out again.
	/// </summary>
	public void Reposition() { }
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition() { }
	/// <summary>
	/// Only moves the transform; NGUI's version also shifts the panel's clip offset and updates the
	/// scroll bars.
	/// </summary>
	public void MoveRelative(Vector3 relative) { transform.localPosition += relative; }
}

public class UIRoot : MonoBehaviour
{
	public int manualWidth = 1280, manualHeight = 720;
	public bool fitWidth, fitHeight;
}

/// <summary>NGUI's list: a real list with NGUI's members.</summary>
public class BetterList<T> : IEnumerable<T>
{
	List<T> items = new List<T>();
	public int size { get { return items.Count; } }
	public T this[int i] { get { return items[i]; } set { items[i] = value; } }
	public void Add(T item) { items.Add(item); }
	public bool Contains(T item) { return items.Contains(item); }
	public void Clear() { items.Clear(); }
	public T[] ToArray() { return items.ToArray(); }
	public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
	IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
}
