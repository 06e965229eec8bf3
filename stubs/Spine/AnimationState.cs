// Stand-in for the Spine runtime (spine-csharp): AnimationState with fixed 1 s animations and the Complete event.
using System.Collections.Generic;

namespace Spine
{
    public class TrackEntry
    {
        internal int TrackIndex, loops;
        internal bool Loop;
        internal float Time;
    }

    public class AnimationState
    {
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        // Every animation lasts this long at TimeScale 1.
        const float Duration = 1f;

        readonly SortedDictionary<int, TrackEntry> tracks = new SortedDictionary<int, TrackEntry>();

        public event CompleteDelegate Complete;
        public float TimeScale { get; set; } = 1f;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop = false)
        {
            var entry = new TrackEntry { TrackIndex = trackIndex, Loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }

        TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry e;
            return tracks.TryGetValue(trackIndex, out e) ? e : null;
        }

        public void ClearTrack(int trackIndex) { tracks.Remove(trackIndex); }
        public void ClearTracks() { tracks.Clear(); }

        // Advances every track; a finished one stays on its last frame and completes once, a looping one completes at each loop end.
        public void Update(float delta)
        {
            float step = delta * TimeScale;
            if (step <= 0f) return;
            foreach (var entry in new List<TrackEntry>(tracks.Values))
            {
                if (GetCurrent(entry.TrackIndex) != entry) continue;      // replaced or cleared by an earlier callback
                bool wasDone = !entry.Loop && entry.Time >= Duration;
                entry.Time += step;
                if (wasDone) continue;
                while (entry.Time >= Duration * (entry.loops + 1))
                {
                    entry.loops++;
                    if (Complete != null) Complete(this, entry.TrackIndex, entry.loops);
                    if (!entry.Loop || GetCurrent(entry.TrackIndex) != entry) break;
                }
            }
        }
    }
}
