// Stand-in for Spine's SkeletonAnimation (spine-unity): no skeleton is drawn. Its state keeps the
// animation set on each track and the ones queued after it; every animation of the placeholder
// skeleton lasts one second, after which the next queued one plays. Written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
	public Spine.AnimationState state = new Spine.AnimationState();

	void Update() { state.Update(Time.deltaTime); }
}

namespace Spine
{
	public class TrackEntry
	{
		public string name;
		internal float time;
	}

	public class AnimationState
	{
		const float Duration = 1;
		Dictionary<int, List<TrackEntry>> tracks = new Dictionary<int, List<TrackEntry>>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			tracks[trackIndex] = new List<TrackEntry>();
			return AddAnimation(trackIndex, animationName, loop, 0);
		}

		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			if (!tracks.ContainsKey(trackIndex)) tracks[trackIndex] = new List<TrackEntry>();
			TrackEntry entry = new TrackEntry { name = animationName };
			tracks[trackIndex].Add(entry);
			return entry;
		}

		// The entry that plays now on the track, or null.
		public TrackEntry GetCurrent(int trackIndex)
		{
			return tracks.ContainsKey(trackIndex) ? tracks[trackIndex][0] : null;
		}

		public void Update(float delta)
		{
			foreach (List<TrackEntry> track in tracks.Values)
				if ((track[0].time += delta) >= Duration && track.Count > 1) track.RemoveAt(0);
		}
	}
}
