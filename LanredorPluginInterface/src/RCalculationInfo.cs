/*
 * Each image kind has separate Inside and Outside switches. Calculate picks one by whether a
 * pixel's count reached MaxIterations, while MSet applies to every pixel.
 */
namespace LanredorPluginInterface
{
    /// <summary>
    /// Which images a Calculate fills.
    /// </summary>
    public class RCalculationInfo
    {
        /// <summary>
        /// By default only the count image and the Buddhabrot of escaping orbits are filled, and
        /// every other image is off.
        /// </summary>
        private bool mMSet = true;
        private bool mBuddhabrotInside;
        private bool mBuddhabrotOutside = true;
        /// <summary>
        /// CalculationPath draws lines between consecutive orbit points rather than marking only
        /// the points.
        /// </summary>
        private bool mCalculationPathInside;
        private bool mCalculationPathOutside;
        /// <summary>
        /// TimeSpent adds the pixel's iteration count at the pixel's own place, not along its
        /// orbit.
        /// </summary>
        private bool mTimeSpentInside;
        private bool mTimeSpentOutside;

        public bool MSet
        {
            get { return mMSet; }
            set { mMSet = value; }
        }
        public bool BuddhabrotInside
        {
            get { return mBuddhabrotInside; }
            set { mBuddhabrotInside = value; }
        }
        public bool BuddhabrotOutside
        {
            get { return mBuddhabrotOutside; }
            set { mBuddhabrotOutside = value; }
        }
        public bool CalculationPathInside
        {
            get { return mCalculationPathInside; }
            set { mCalculationPathInside = value; }
        }
        public bool CalculationPathOutside
        {
            get { return mCalculationPathOutside; }
            set { mCalculationPathOutside = value; }
        }
        public bool TimeSpentInside
        {
            get { return mTimeSpentInside; }
            set { mTimeSpentInside = value; }
        }
        public bool TimeSpentOutside
        {
            get { return mTimeSpentOutside; }
            set { mTimeSpentOutside = value; }
        }
    }
}
