/*
 * Describes a view of the complex plane for animation and blends two such views linearly, frame by
 * frame. PositionFractalAnimator keeps a center, a half-extent Size and a Zoom factor.
 * TransitionFractalAnimator needs Setup with a start and an end position before GetNextFrame is
 * called.
 */
using LanredorPluginInterface.RCommon;

namespace FractalAnimator
{
    class PositionFractalAnimator
    {
        public RVector Center;
        public RVector Size;
        public double Zoom;
        public int Frame;
        public PositionFractalAnimator()
        {
            Center = new RVector(0, 0);
            Size = new RVector(0, 0);
            Zoom = 1.0;
            Frame = 0;
        }
        public RArea GetArea()
        {
            // Size is a half-extent scaled by Zoom: center (0,0), size (2,1) and zoom 0.5 give the
            // area (-1,-0.5) to (1,0.5).
            return new RArea(Center.X - Size.X * Zoom,
                             Center.Y - Size.Y * Zoom, 
                             Center.X + Size.X * Zoom, 
                             Center.Y + Size.Y * Zoom);
        }
    }
    class TransitionFractalAnimator
    {
        PositionFractalAnimator mStart;
        PositionFractalAnimator mEnd;
        int NumberOfFrames;
        int ActiveFrame;
        public bool GetNextFrame(out PositionFractalAnimator NewPosition)
        {
            NewPosition = new PositionFractalAnimator();

            // Each value is start + (end − start) · t, where t = ActiveFrame / NumberOfFrames.
            NewPosition.Size.Set(mStart.Size+(mEnd.Size-mStart.Size)*((double)ActiveFrame/NumberOfFrames));
            NewPosition.Center.Set(mStart.Center + (mEnd.Center - mStart.Center) * ((double)ActiveFrame / NumberOfFrames));

            NewPosition.Zoom = mStart.Zoom+(mEnd.Zoom-mStart.Zoom)*((double)ActiveFrame/NumberOfFrames);
            ActiveFrame++;
            // For start frame 0 and end frame 4 there are 5 frames; the calls use t = 0, 0.2, 0.4,
            // 0.6 and 0.8, and the fifth call returns false.
            if (ActiveFrame < NumberOfFrames)
                return true;
            return false;
        }
        public void Reset()
        {
            ActiveFrame = 0;
        }
        public void Setup(PositionFractalAnimator nStart,PositionFractalAnimator nEnd)
        {
            mStart = nStart;
            mEnd = nEnd;
            // Counts both key frames, so frames 0 to 4 give 5.
            NumberOfFrames = mEnd.Frame - mStart.Frame+1;
            ActiveFrame = 0;

        }
    }
}
