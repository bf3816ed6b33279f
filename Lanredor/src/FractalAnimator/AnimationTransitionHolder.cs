using System.Collections.Generic;

namespace FractalAnimator
{
    /// <summary>
    /// Key points of an animation, handed out as the frames of the transitions between each pair
    /// of consecutive points.
    /// </summary>
    class AnimationTransitionHolder
    {
        List<PositionFractalAnimator> mPoints;
        TransitionFractalAnimator mTransition;
        int mActivePoint;

        public AnimationTransitionHolder()
        {
            mPoints = new List<PositionFractalAnimator>();
            ResetAnimator();
        }

        /// <summary>
        /// Keeps a copy, since the caller changes the same instance for the next key point.
        /// </summary>
        public void AddAnimationPoint(PositionFractalAnimator nPoint)
        {
            PositionFractalAnimator p = new PositionFractalAnimator();
            p.Center.Set(nPoint.Center);
            p.Size.Set(nPoint.Size);
            p.Zoom = nPoint.Zoom;
            p.Frame = nPoint.Frame;
            mPoints.Add(p);
        }

        public void ResetAnimator()
        {
            mActivePoint = 0;
            mTransition = null;
        }

        /// <summary>
        /// Returns false once the frames of every transition are handed out; the last frame of
        /// each transition is handed out too.
        /// </summary>
        public bool GetNextFrame(out PositionFractalAnimator NewPosition)
        {
            if (mTransition == null)
            {
                if (mActivePoint + 1 >= mPoints.Count)
                {
                    NewPosition = null;
                    return false;
                }
                mTransition = new TransitionFractalAnimator();
                mTransition.Setup(mPoints[mActivePoint], mPoints[mActivePoint + 1]);
            }
            if (!mTransition.GetNextFrame(out NewPosition))
            {
                mTransition = null;
                mActivePoint++;
            }
            return true;
        }
    }
}
