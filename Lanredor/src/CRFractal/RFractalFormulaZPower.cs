/*
 * Computes escape-time iteration counts for Z = Z^Power + pixel. Loop starts each step from the
 * seed returned by InitZ, multiplies it by Z Power times and adds Pixel(). It then counts the
 * step, records Z in the calculation path when a path or Buddhabrot option is on, and stops at the
 * iteration limit or on bailout. Power is saved and loaded after the base class fields, as a label
 * line followed by a value line.
 */
using System;
using System.IO;
using LanredorPluginInterface;
using LanredorPluginInterface.RMath;

namespace CRFractal
{
    public class RFractalFormulaZPower : RFractalFormulaAbstract
    {
        private int mPower;

        public RFractalFormulaZPower()
            : base()
        {
            Init();
        }

        private void Init()
        {
            this.mName = "ZPower";
            mFormulaString = " init: \n Z = 0  \n Loop:  \n Z = Z^{Power} + #pixel";
            // Power stays 2 until LoadFromFile or the Power setter changes it.
            this.mPower = 2;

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
            string data = sr.ReadLine();
            // The first ReadLine skips the "Power" label written by SaveToFile and this one reads
            // the value, so the two methods must keep the same order.
            data = sr.ReadLine();
            mPower = Convert.ToInt32(data);
        }

        public int Power
        {
            get
            {
                return this.mPower;
            }
            set
            {
                this.mPower = value;
            }
        }

  
   
        protected override void Init(Complex Z)
        {
            Z = mPixel;
        }

        protected override uint Loop(Complex Z)
        {
            mCounter = 0;
            mCalcPath.Clear();

            for (; ; )
            {
                Complex tempZ = InitZ(mPixel);

                // With mPower 3, tempZ becomes InitZ(mPixel)*Z*Z*Z; with 0 or a negative power the
                // loop does not run and tempZ stays the InitZ seed.
                for (int i = 0; i < mPower; i++)
                {
                    tempZ *= Z;
                }

                Z = (tempZ + Pixel());
                mCounter++;
                if (mCalculationInfo.BuddhabrotInside || mCalculationInfo.BuddhabrotOutside ||
                    mCalculationInfo.CalculationPathInside || mCalculationInfo.CalculationPathOutside)
                    mCalcPath.AddElement(Z);

                // Path recording happens before both exits, so the final Z is always included in
                // mCalcPath.
                if (mCounter >= mMaxIterations)
                {
                    return mCounter;
                }
                if (CheckBailout(Z))
                {
                    return mCounter;
                }
            }
        }

    }
}
