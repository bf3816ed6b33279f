using System;
using System.IO;
using LanredorPluginInterface.RCommon;
using LanredorPluginInterface.RMath;
using LanredorPluginInterface.RNumericImage;

namespace LanredorPluginInterface
{
    /// <summary>
    /// The base of every fractal formula. Calculate walks the input grid; the subclass's Init and
    /// Loop iterate one pixel, and the images that RCalculationInfo asks for are filled from the
    /// count and the orbit.
    /// </summary>
    public abstract class RFractalFormulaAbstract
    {
        /// <summary>
        /// ZN is Z itself, cosRe the cosine of the real part with the imaginary part kept.
        /// </summary>
        public enum RInitFunction
        {
            ZN,
            cosRe
        }

        protected string mName;
        protected string mFormulaString;
        protected string mStartDirectory;
        protected Complex mPixel;
        protected uint mCounter;
        protected uint mMaxIterations;
        protected RCalculationInfo mCalculationInfo;
        protected RCalcPath mCalcPath;

        private RGridArea mGridArea;
        private RGridArea mBuddhaGridArea;
        private RAreaOptimizationArray mOptimization;
        private RProgress mProgress;
        private RNumericImageAbstract mMandelBrot;
        private RNumericImageAbstract mBuddhabrotIn;
        private RNumericImageAbstract mBuddhabrotOut;
        private RNumericImageAbstract mCalculationPathIn;
        private RNumericImageAbstract mCalculationPathOut;
        private RNumericImageAbstract mTimeSpentIn;
        private RNumericImageAbstract mTimeSpentOut;

        protected RFractalFormulaAbstract()
        {
            mName = "";
            mFormulaString = "";
            mMaxIterations = 100;
            mCalcPath = new RCalcPath();
        }

        protected RFractalFormulaAbstract(string StartDirectory)
            : this()
        {
            mStartDirectory = StartDirectory;
        }

        protected abstract void Init(Complex Z);

        /// <summary>
        /// Iterates from Z and returns mCounter, the number of steps taken.
        /// </summary>
        protected abstract uint Loop(Complex Z);

        public uint MaxIterations
        {
            get { return mMaxIterations; }
            set { mMaxIterations = value; }
        }

        public string GetFormulaString()
        {
            return mFormulaString;
        }

        protected Complex Pixel()
        {
            return mPixel;
        }

        /// <summary>
        /// The value each power product in Loop starts from: one.
        /// </summary>
        protected Complex InitZ(Complex pixel)
        {
            return new Complex(1.0, 0.0);
        }

        protected bool CheckBailout(Complex Z)
        {
            return Z.Modulus > 2.0;
        }

        protected Complex GetFuncValue(Complex Z, RInitFunction Function)
        {
            if (Function == RInitFunction.cosRe)
                return new Complex(Math.Cos(Z.Real), Z.Imag);
            return Z;
        }

        #region Save & Load
        public virtual void SaveToFile(StreamWriter sw, string ExtraInfo)
        {
            sw.WriteLine(ExtraInfo + " Name:");
            sw.WriteLine(mName);
            sw.WriteLine(ExtraInfo + " MaxIterations:");
            sw.WriteLine(mMaxIterations);
        }

        public virtual void LoadFromFile(StreamReader sr)
        {
            sr.ReadLine();
            mName = sr.ReadLine();
            sr.ReadLine();
            mMaxIterations = Convert.ToUInt32(sr.ReadLine());
        }
        #endregion

        #region Set
        public void SetMandelbrot(RNumericImageAbstract nImage) { mMandelBrot = nImage; }
        public void SetGridArea(RGridArea nGridArea) { mGridArea = nGridArea; }
        public void SetCalculationInfo(RCalculationInfo nCalculationInfo) { mCalculationInfo = nCalculationInfo; }
        public void SetOptimization(RAreaOptimizationArray nOptimization) { mOptimization = nOptimization; }
        public void SetProgress(RProgress nProgress) { mProgress = nProgress; }
        public void SetBuddhaGridArea(RGridArea nGridArea) { mBuddhaGridArea = nGridArea; }
        public void SetBuddhabrotIn(RNumericImageAbstract nImage) { mBuddhabrotIn = nImage; }
        public void SetBuddhabrotOut(RNumericImageAbstract nImage) { mBuddhabrotOut = nImage; }
        public void SetCalculationPathIn(RNumericImageAbstract nImage) { mCalculationPathIn = nImage; }
        public void SetCalculationPathOut(RNumericImageAbstract nImage) { mCalculationPathOut = nImage; }
        public void SetTimeSpentIn(RNumericImageAbstract nImage) { mTimeSpentIn = nImage; }
        public void SetTimeSpentOut(RNumericImageAbstract nImage) { mTimeSpentOut = nImage; }
        #endregion

        #region Calculate
        /// <summary>
        /// Iterates every pixel of the input grid area. A pixel is inside when its count reached
        /// mMaxIterations; a pixel in an optimization area counts as inside without iterating.
        /// </summary>
        public void Calculate()
        {
            int l_Columns = mGridArea.Grid.X;
            int l_Rows = mGridArea.Grid.Y;
            RArea l_Area = mGridArea.Area;

            for (int y = 0; y < l_Rows; y++)
            {
                for (int x = 0; x < l_Columns; x++)
                {
                    mPixel = new Complex(l_Area.Left + x * l_Area.Width / l_Columns, l_Area.Top + y * l_Area.Height / l_Rows);
                    if (IsOptimized(mPixel))
                    {
                        mCounter = mMaxIterations;
                        mCalcPath.Clear();
                    }
                    else
                    {
                        Complex Z = new Complex(0.0, 0.0);
                        Init(Z);
                        Loop(Z);
                    }
                    bool l_Inside = mCounter >= mMaxIterations;

                    if (mCalculationInfo.MSet)
                        mMandelBrot[x, y] = mCounter;
                    if (l_Inside ? mCalculationInfo.BuddhabrotInside : mCalculationInfo.BuddhabrotOutside)
                    {
                        foreach (Complex l_Point in mCalcPath)
                            AddToPixel(l_Inside ? mBuddhabrotIn : mBuddhabrotOut, l_Point, 1);
                    }
                    if (l_Inside ? mCalculationInfo.CalculationPathInside : mCalculationInfo.CalculationPathOutside)
                    {
                        for (int i = 1; i < mCalcPath.Count; i++)
                            AddLine(l_Inside ? mCalculationPathIn : mCalculationPathOut, mCalcPath[i - 1], mCalcPath[i]);
                    }
                    if (l_Inside ? mCalculationInfo.TimeSpentInside : mCalculationInfo.TimeSpentOutside)
                        AddToPixel(l_Inside ? mTimeSpentIn : mTimeSpentOut, mPixel, mCounter);
                }
                if (mProgress != null)
                    mProgress.SetProgress(y + 1, l_Rows);
            }
        }

        private bool IsOptimized(Complex Point)
        {
            for (int i = 0; i < mOptimization.GetMaxIndex(); i++)
            {
                RArea a = mOptimization[i];
                if (Point.Real >= Math.Min(a.Left, a.Right) && Point.Real < Math.Max(a.Left, a.Right) &&
                    Point.Imag >= Math.Min(a.Top, a.Bottom) && Point.Imag < Math.Max(a.Top, a.Bottom))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The point's position in output pixels, not rounded.
        /// </summary>
        private RVector ToOutputPixel(Complex Point)
        {
            RArea l_Area = mBuddhaGridArea.Area;
            return new RVector((Point.Real - l_Area.Left) * mBuddhaGridArea.Grid.X / l_Area.Width,
                (Point.Imag - l_Area.Top) * mBuddhaGridArea.Grid.Y / l_Area.Height);
        }

        /// <summary>
        /// Adds Count to the pixel that holds (x, y). A point that lies on a pixel's corner can come
        /// back from the plane a hair short of it, so a millionth of a pixel is added first.
        /// </summary>
        private static void AddAt(RNumericImageAbstract Image, double x, double y, uint Count)
        {
            x = Math.Floor(x + 1e-6);
            y = Math.Floor(y + 1e-6);
            if (x >= 0 && y >= 0 && x < Image.Width && y < Image.Height)
                Image[(int)x, (int)y] += Count;
        }

        private void AddToPixel(RNumericImageAbstract Image, Complex Point, uint Count)
        {
            RVector p = ToOutputPixel(Point);
            AddAt(Image, p.X, p.Y, Count);
        }

        /// <summary>
        /// Adds 1 to every pixel on the line from A to B. The line is first cut to the image,
        /// since an escaped orbit can end far outside it.
        /// </summary>
        private void AddLine(RNumericImageAbstract Image, Complex A, Complex B)
        {
            RVector p = ToOutputPixel(A);
            RVector d = ToOutputPixel(B) - p;
            double t0 = 0.0, t1 = 1.0;
            if (!Clip(-d.X, p.X, ref t0, ref t1) || !Clip(d.X, Image.Width - p.X, ref t0, ref t1) ||
                !Clip(-d.Y, p.Y, ref t0, ref t1) || !Clip(d.Y, Image.Height - p.Y, ref t0, ref t1))
                return;

            RVector l_Start = p + d * t0;
            RVector l_Step = d * (t1 - t0);
            int l_Steps = (int)Math.Ceiling(Math.Max(Math.Abs(l_Step.X), Math.Abs(l_Step.Y)));
            for (int i = 0; i <= l_Steps; i++)
            {
                RVector q = l_Steps == 0 ? l_Start : l_Start + l_Step * ((double)i / l_Steps);
                AddAt(Image, q.X, q.Y, 1);
            }
        }

        /// <summary>
        /// One edge of the Liang-Barsky clip: keeps the part of the line where P*t &lt;= Q.
        /// </summary>
        private static bool Clip(double P, double Q, ref double t0, ref double t1)
        {
            if (double.IsNaN(P) || double.IsNaN(Q))
                return false;
            if (P == 0)
                return Q >= 0;
            double t = Q / P;
            if (P < 0)
                t0 = Math.Max(t0, t);
            else
                t1 = Math.Min(t1, t);
            return t0 <= t1;
        }
        #endregion
    }
}
