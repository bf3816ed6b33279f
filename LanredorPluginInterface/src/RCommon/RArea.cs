/*
 * The four edges are plain doubles with no ordering check, so Width and Height turn negative when
 * Right lies left of Left or Bottom above Top. The optimization test in RFractalFormulaAbstract
 * compares edges with Math.Min and Math.Max, so it accepts either order.
 */
namespace LanredorPluginInterface.RCommon
{
    /// <summary>
    /// A rectangle of the complex plane: X runs along the real axis from Left to Right, Y along
    /// the imaginary axis from Top to Bottom.
    /// </summary>
    public class RArea
    {
        private double mLeft;
        private double mTop;
        private double mRight;
        private double mBottom;

        public RArea(double nLeft, double nTop, double nRight, double nBottom)
        {
            mLeft = nLeft;
            mTop = nTop;
            mRight = nRight;
            mBottom = nBottom;
        }

        public RArea(RVector nTopLeft, RVector nBottomRight)
            : this(nTopLeft.X, nTopLeft.Y, nBottomRight.X, nBottomRight.Y)
        {
        }

        public double Left
        {
            get { return mLeft; }
            set { mLeft = value; }
        }
        public double Top
        {
            get { return mTop; }
            set { mTop = value; }
        }
        public double Right
        {
            get { return mRight; }
            set { mRight = value; }
        }
        public double Bottom
        {
            get { return mBottom; }
            set { mBottom = value; }
        }
        /// <summary>
        /// Width is derived on each read, never stored, so setting an edge changes it at once; Left
        /// -2 and Right 2 give 4.
        /// </summary>
        public double Width
        {
            get { return mRight - mLeft; }
        }
        public double Height
        {
            get { return mBottom - mTop; }
        }

        /// <summary>
        /// A new RVector is returned on each call, so changing it does not move the area;
        /// SetTopLeft does that.
        /// </summary>
        public RVector GetTopLeft()
        {
            return new RVector(mLeft, mTop);
        }
        public RVector GetBottomRight()
        {
            return new RVector(mRight, mBottom);
        }
        public void SetTopLeft(RVector nTopLeft)
        {
            mLeft = nTopLeft.X;
            mTop = nTopLeft.Y;
        }
        public void SetBottomRight(RVector nBottomRight)
        {
            mRight = nBottomRight.X;
            mBottom = nBottomRight.Y;
        }

        /// <summary>
        /// Copies the values, so this and A stay separate objects.
        /// </summary>
        public void Copy(RArea A)
        {
            // A's private fields are read directly, which the class allows; a null A throws here.
            mLeft = A.mLeft;
            mTop = A.mTop;
            mRight = A.mRight;
            mBottom = A.mBottom;
        }
    }
}
