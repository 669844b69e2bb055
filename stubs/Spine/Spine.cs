// Stand-in for the Spine runtime (Spine, Spine.Unity): the skeleton components keep their skeleton data,
// animation name, loop flag and time scale; nothing is drawn. An animation lasts a nominal 1 s, as no
// skeleton data gives a duration here.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Animation
    {
        public string Name;
        public float Duration = 1;
    }
    public class TrackEntry
    {
        public Animation Animation;
        public bool Loop;
    }
    public class AnimationState
    {
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) =>
            tracks[trackIndex] = new TrackEntry { Animation = new Animation { Name = animationName }, Loop = loop };
        public TrackEntry GetCurrent(int trackIndex) => tracks.TryGetValue(trackIndex, out var t) ? t : null;
        public void ClearTrack(int trackIndex) => tracks.Remove(trackIndex);
    }
}

namespace Spine.Unity
{
    public class SkeletonDataAsset : Object { }

    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public float timeScale = 1;
        [System.NonSerialized] public Spine.AnimationState state = new Spine.AnimationState();
        public bool loop;
        /// <summary>Setting it starts that animation on track 0 with the loop flag; an empty name clears the track.</summary>
        public string AnimationName
        {
            get => state.GetCurrent(0)?.Animation.Name;
            set
            {
                if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
                else if (value != AnimationName) state.SetAnimation(0, value, loop);
            }
        }
        /// <summary>Advances the animation by hand (as while the game is paused).</summary>
        public void Update(float deltaTime) { }
    }

    public class SkeletonGraphic : UnityEngine.UI.Graphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string startingAnimation = "";
        public bool startingLoop, freeze;
        public float timeScale = 1;
        [System.NonSerialized] public Spine.AnimationState AnimationState = new Spine.AnimationState();
        public string AnimationName => AnimationState.GetCurrent(0)?.Animation.Name;

        /// <summary>Rebuilds the skeleton: the starting animation becomes the current one.</summary>
        public void Initialize(bool overwrite)
        {
            AnimationState = new Spine.AnimationState();
            if (!string.IsNullOrEmpty(startingAnimation)) AnimationState.SetAnimation(0, startingAnimation, startingLoop);
        }
    }
}
