/*
 * Defines a fractal formula that repeatedly multiplies Z by itself a set number of times and adds
 * the pixel value, plus a plugin descriptor that builds it. Both constructors run Init for the
 * name, the displayed formula text and a default power of 2. The power is saved after the base
 * class data and loaded back in the same order.
 */
using System;
using System.IO;
using LanredorPluginInterface;
using LanredorPluginInterface.RMath;

namespace LanredorZPowerPlugin
{
    public class RFractalFormulaZPower: RFractalFormulaAbstract
    {
        /// <summary>
        /// Exponent used by Loop; no range check, so a power of 0 or less skips the multiplication
        /// entirely.
        /// </summary>
        private int mPower;

        public RFractalFormulaZPower() : base()
        {
            Init();
        }

        private void Init()
        {
            mName = "ZPower";
            mFormulaString = " init: \n Z = 0  \n Loop:  \n Z = Z^{Power} + #pixel";
            mPower = 2;
        }

        public RFractalFormulaZPower(string StartDirectory)
            : base(StartDirectory)
        {
            Init();
        }

        public override void SaveToFile(StreamWriter sw, string ExtraInfo)
        {
            base.SaveToFile(sw, ExtraInfo);

            sw.WriteLine("Power");
            sw.WriteLine(mPower);
        }
        public override void LoadFromFile(StreamReader sr)
        {
            base.LoadFromFile(sr);

            // The first read drops the "Power" label written by SaveToFile and the second holds
            // the value, so these reads must match the write order.
            String line = sr.ReadLine();
            line = sr.ReadLine();
            mPower = Convert.ToInt32(line);
        }


        public int Power
        {
            get { return mPower; }
            set 
            {
                mPower = value;
            }
        }


        protected override void Init(Complex Z)
        {
            Z = mPixel;
        }

        /// <summary>
        /// an optimized version to perform calculation loop: for speed and memory 
        /// returns the number of iterations that has been performed
        /// </summary>
        protected override uint Loop(Complex Z)
        {
            
            mCounter = 0;
            mCalcPath.Clear();

            // Main calculation loop
            while (true)
            {
                Complex W = InitZ(mPixel);


                // Multiplies mPower copies of Z into W, so with power 2, W becomes
                // InitZ(mPixel)*Z*Z.
                for (int i = 0; i < mPower; i++)
                {
                    W *= Z;
                }

                Z = W + Pixel();

                // Optimized for memory:
                mCounter++;
                if (mCalculationInfo.BuddhabrotInside || mCalculationInfo.BuddhabrotOutside || mCalculationInfo.CalculationPathInside || mCalculationInfo.CalculationPathOutside)
                    mCalcPath.AddElement(Z);

                // The cap is tested before bailout and after the increment, so one iteration
                // always runs even when mMaxIterations is 0.
                if (mCounter >= mMaxIterations)
                {
                    break;
                }

                if (CheckBailout(Z))
                {
                    break;
                }
            }

            return mCounter;
        }
    }
   

    /// <summary>
    /// Lets the host read the plugin name and create the formula, with or without a start
    /// directory.
    /// </summary>
    public class PluginInfo : IPluginInfo
    {
        public string Name
        {
            get
            {
                return "ZPower";
            }
        }

        public RFractalFormulaAbstract GetFormula()
        {
            return new RFractalFormulaZPower();
        }

        public RFractalFormulaAbstract GetFormula(string StartDirectory)
        {
            return new RFractalFormulaZPower(StartDirectory);
        }
    }
}
