// Stand-in for Spine's runtime (SkeletonAnimation, AnimationState with its Event, Skeleton): the animation data is art
// and not here: an animation is a name on a track, a non-looping one ends after a nominal second, and an animation
// event is raised by a host's call (RaiseEvent).
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class Event
	{
		public string Name;
		public int Int;
		public Event(string name) { Name = name; }
		public override string ToString() { return Name; }
	}

	public class TrackEntry
	{
		public string Animation;
		public bool Loop;
		public float Time, EndTime = 1f;
	}

	public class AnimationState
	{
		public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);
		public event EventDelegate Event;
		public float TimeScale = 1f;
		readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

		public TrackEntry SetAnimation(int track, string name, bool loop)
		{
			// Any name is accepted here, while Spine's SetAnimation throws when the skeleton data
			// has no animation of that name.
			TrackEntry t = new TrackEntry { Animation = name, Loop = loop };
			tracks[track] = t;
			return t;
		}
		public TrackEntry GetCurrent(int track) { TrackEntry t; return tracks.TryGetValue(track, out t) ? t : null; }

		internal void Update(float delta)
		{
			foreach (KeyValuePair<int, TrackEntry> kv in new List<KeyValuePair<int, TrackEntry>>(tracks))
			{
				kv.Value.Time += delta * TimeScale;
				if (!kv.Value.Loop && kv.Value.Time >= kv.Value.EndTime) tracks.Remove(kv.Key);
			}
		}

		/// <summary>The host's call: the animation on that track reached an event key.</summary>
		public void RaiseEvent(int track, string name, int value = 0)
		{
			if (Event != null) Event(this, track, new Event(name) { Int = value });
		}
	}

	public class Skeleton
	{
		public float R = 1f, G = 1f, B = 1f, A = 1f;
	}
}

public class SkeletonAnimation : MonoBehaviour
{
	public Spine.AnimationState state = new Spine.AnimationState();
	public Spine.Skeleton skeleton = new Spine.Skeleton();
	public float timeScale = 1f;
	public bool loop;
	public string AnimationName
	{
		get { Spine.TrackEntry t = state.GetCurrent(0); return t == null ? null : t.Animation; }
		set { state.SetAnimation(0, value, loop); }
	}
	void Update() { state.Update(Time.deltaTime * timeScale); }
}
