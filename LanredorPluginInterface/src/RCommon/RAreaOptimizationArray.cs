namespace LanredorPluginInterface.RCommon
{
    /// <summary>
    /// Areas whose points are known to lie inside the set, so the formula skips them. Filled in
    /// order up to the capacity given to the constructor; it starts with one area of zero size.
    /// </summary>
    public class RAreaOptimizationArray
    {
        private RArea[] mAreas;
        private int mMaxIndex;
        private int mActive;

        public RAreaOptimizationArray(int Size)
        {
            mAreas = new RArea[Size];
            mMaxIndex = 0;
            NewArea();
        }

        public int GetMaxIndex()
        {
            return mMaxIndex;
        }

        public RArea this[int Index]
        {
            get { return mAreas[Index]; }
        }

        public int Active
        {
            get { return mActive; }
            set { mActive = value; }
        }

        public RArea GetActive()
        {
            return mAreas[mActive];
        }

        /// <summary>
        /// Adds an area of zero size and makes it Active. Past the capacity nothing is added and
        /// the last area stays Active.
        /// </summary>
        public void NewArea()
        {
            if (mMaxIndex < mAreas.Length)
            {
                mAreas[mMaxIndex] = new RArea(0.0, 0.0, 0.0, 0.0);
                mMaxIndex++;
            }
            mActive = mMaxIndex - 1;
        }
    }
}
