// Stand-in for the Spine runtime (Spine, Spine.Unity). The skeleton data is art, which is missing:
// a skeleton makes a bone for each name asked for, and SkeletonAnimation sets every bone back to its
// setup pose each Update, then raises UpdateLocal, as Spine does after applying the animation.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Bone
    {
        public float Rotation;
    }

    public class Skeleton
    {
        public bool flipX;
        internal readonly Dictionary<string, Bone> bones = new Dictionary<string, Bone>();

        public bool FlipX
        {
            get { return flipX; }
            set { flipX = value; }
        }

        public Bone FindBone(string boneName)
        {
            if (!bones.TryGetValue(boneName, out Bone bone)) bones[boneName] = bone = new Bone();
            return bone;
        }
    }
}

namespace Spine.Unity
{
    public interface ISkeletonAnimation
    {
    }

    public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);

    public class SkeletonAnimation : MonoBehaviour, ISkeletonAnimation
    {
        public Skeleton skeleton;
        public string AnimationName;

        public event UpdateBonesDelegate UpdateLocal;

        public Skeleton Skeleton
        {
            get { return skeleton; }
        }

        void Awake()
        {
            skeleton = new Skeleton();
        }

        void Update()
        {
            foreach (Bone bone in skeleton.bones.Values) bone.Rotation = 0;
            UpdateLocal?.Invoke(this);
        }
    }
}
