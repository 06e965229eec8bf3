// Stand-in for the Spine runtime (spine-unity): SkeletonAnimation, which advances its AnimationState each frame while active.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public AnimationState state = new AnimationState();

        protected virtual void Update()
        {
            state.Update(Time.deltaTime);
        }
    }
}
