// Stand-in for Spine's Unity runtime (Spine.Unity, skeletal animation): nothing is drawn; a
// skeleton animation keeps the names of its skin and of the animation on each track.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
    }

    public class Skeleton
    {
        public string Skin { get; private set; }

        public void SetSkin(string skinName) { Skin = skinName; }
    }

    public class AnimationState
    {
        public readonly Dictionary<int, string> Tracks = new Dictionary<int, string>();

        public void SetAnimation(int trackIndex, string animationName, bool loop) { Tracks[trackIndex] = animationName; }
    }

    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset SkeletonDataAsset;

        public Skeleton Skeleton { get; private set; }

        public AnimationState AnimationState { get; private set; }

        public void Initialize(bool overwrite)
        {
            if (overwrite || Skeleton == null)
            {
                Skeleton = new Skeleton();
                AnimationState = new AnimationState();
            }
        }
    }

    public class SkeletonGraphic : Graphic
    {
    }
}
