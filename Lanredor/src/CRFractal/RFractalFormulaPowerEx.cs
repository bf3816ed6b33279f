/*
 * Implements a fractal formula that repeatedly sets Z to the selected function of Z, raised to
 * mPower, plus the pixel, and counts the steps until bailout or the iteration limit. Both
 * constructors run Init, which sets the defaults: power 2 and function ZN. After the base data,
 * SaveToFile and LoadFromFile use the same line order: a "PowerEx" marker, then the power, then
 * the function's enum name.
 */
using System;
using LanredorPluginInterface.RMath;

namespace CRFractal
{

    public class RFractalFormulaPowerEx : LanredorPluginInterface.RFractalFormulaAbstract
    {
        private int mPower;
		protected LanredorPluginInterface.RFractalFormulaAbstract.RInitFunction mFunction;
	
        public RFractalFormulaPowerEx()
        {
            Init();
        }

        private void Init()
        {
            mName = "ZPowerEx";
            mFormulaString = " init: \n Z = 0  \n Loop:  \n Z =Functionm(Z)^mPower + #pixel";
            mPower = 2;
			mFunction = LanredorPluginInterface.RFractalFormulaAbstract.RInitFunction.ZN;
        }

        public RFractalFormulaPowerEx(string StartDirectory)
            : base(StartDirectory)
        {
            Init();
        }

        public override void SaveToFile(System.IO.StreamWriter sw, string ExtraInfo)
        {
            base.SaveToFile(sw, ExtraInfo);
            sw.WriteLine("PowerEx");
            sw.WriteLine(mPower);
            sw.WriteLine(mFunction);
        }

        public override void LoadFromFile(System.IO.StreamReader sr)
        {
            base.LoadFromFile(sr);
            // Reads and discards the "PowerEx" marker line that SaveToFile writes.
            string str = sr.ReadLine();
            str = sr.ReadLine();
            mPower = System.Convert.ToInt32(str);
            // WriteLine of an enum writes its name, so Enum.Parse turns it back into the value; a
            // name that is not an RInitFunction member throws ArgumentException.
            mFunction = (RInitFunction)Enum.Parse(typeof(RInitFunction), sr.ReadLine());
        }

        public int Power
        {
            get { return mPower; }
            set { mPower = value; }
        }
		public LanredorPluginInterface.RFractalFormulaAbstract.RInitFunction Function
        {
            get { return mFunction; }
            set { mFunction = value; }
        }

        protected override void Init(Complex Z)
        {
             Z = mPixel;
        }

        /// <summary>
        /// On each step W starts from InitZ and is multiplied by f(Z) mPower times, which gives
        /// f(Z)^mPower + pixel.
        /// </summary>
        protected override UInt32 Loop(Complex Z)
        {
            // Clearing the path here means mCalcPath holds only the current pixel's orbit.
            mCounter = 0;
            mCalcPath.Clear();

            while (true)
            {
                Complex W = InitZ(mPixel);
                Complex F = GetFuncValue(Z, mFunction);
                // With mPower 3, W is multiplied by F three times; with mPower 0 or below, W stays
                // as InitZ returned it.
                for (int i = 0; i < mPower; i++)
                {
                    W *= F;
                }
                
                Z = W + mPixel;
                mCounter++;
                // The point is recorded before the limit checks, so the last computed value is
                // also in the path.
                if (mCalculationInfo.BuddhabrotInside || mCalculationInfo.BuddhabrotOutside ||
                    mCalculationInfo.CalculationPathInside || mCalculationInfo.CalculationPathOutside)
                    mCalcPath.AddElement(Z);
                // Reaching the limit and bailing out both return the step count, so the caller
                // gets the same kind of result either way.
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
