/*
 * Defines a fractal formula whose iteration adds two powers of a chosen function of Z to the
 * pixel. It saves its two powers and its function after the base class's data in a save file. Loop
 * runs the iteration for one pixel and records each Z in the calculation path when a Buddhabrot or
 * calculation-path display needs it. It stops at the iteration limit or when the base bailout test
 * passes. Both constructors call Init, which sets Power1 to 3, Power2 to 4 and the function to
 * cosRe.
 */
using System;
using LanredorPluginInterface.RMath;
using System.IO;
namespace CRFractal
{
   /// <summary>
   /// Each pass starts V from InitZ and multiplies it by F = Function(Z) |Power1| times, then keeps
   /// multiplying the same V to reach |Power2| factors.
   /// </summary>
   public class RFractalFormulaSum:LanredorPluginInterface.RFractalFormulaAbstract
    {
        /// <summary>
        /// The sign of each power chooses between the product and its reciprocal, and its magnitude
        /// sets the number of factors.
        /// </summary>
        int mPower1 ;
        int mPower2 ;
        protected RInitFunction mFunction;
         public RFractalFormulaSum()
        {
            Init();
        }
        void Init()
        { 
            mName = "Sum";
            mFormulaString= " init: \n Z = 0  \n Loop:  \n Z =Functionm(Z)^mPower1 +Functionm(Z)^mPower2 + #pixel\n |Power1|<|Power2|";
            mPower1 = 3;
            mPower2 = 4;
            mFunction = RInitFunction.cosRe;
        }
        public RFractalFormulaSum(string StartDirectory)
            : base(StartDirectory)
        {
            Init();
        }
        public override void SaveToFile(StreamWriter sw, string ExtraInfo)
        {
            base.SaveToFile(sw, ExtraInfo);
            // Marker line, then the two powers and the function, in the order LoadFromFile reads
            // them back.
            sw.WriteLine("PowerEx");
            sw.WriteLine(mPower1);
            sw.WriteLine(mPower2);
            sw.WriteLine(mFunction);
           
            
        }
        public override void LoadFromFile(StreamReader sr)
        {
            base.LoadFromFile(sr);
            // Discards the marker line that SaveToFile writes ahead of the values.
            string s = sr.ReadLine();//powername
            s = sr.ReadLine();
            mPower1 = Convert.ToInt32(s);
            s = sr.ReadLine();
            mPower2 = Convert.ToInt32(s);
            // Parses the enum name that WriteLine(mFunction) wrote; a name that is not in
            // RInitFunction throws.
            mFunction = (RInitFunction)Enum.Parse(typeof(RInitFunction), sr.ReadLine());
            
        }


        public int Power1
        {
            get { return mPower1; }
            set { mPower1 = value; }
        }
        public int Power2
        {
            get { return mPower2; }
            set { mPower2 = value; }
        }
        public RInitFunction Function
        {
            get { return mFunction; }
            set { mFunction = value; }
        }

        protected override void Init(Complex Z)
        {
           Z  = mPixel;
           
        }
         
        protected override uint Loop(Complex Z)
        {
             mCounter = 0;
            mCalcPath.Clear();
            Complex V,F,x1,x2,One;
            int s1 =Math.Abs(Power1);
            // s2 counts only the factors beyond the first term. With Power1 = 3 and Power2 = 4, s1
            // = 3 and s2 = 1, so x1 = InitZ·F³ and x2 = InitZ·F⁴. When |Power2| ≤ |Power1|, s2 is
            // zero or negative, the second loop does not run, and x2 takes the first product.
            int s2 =Math.Abs(Power2)-s1;
            One.Real = 1.0;
            One.Imag = 0;
           while (true )
            {
                // V restarts from InitZ of the pixel on every pass, while F follows the current Z.
                V = InitZ(mPixel);
                F = GetFuncValue(Z, mFunction);
                  for (int i = 0; i < s1; i++)     ///V^s1 
                  {
                      V *= F;
                  }
                  // V *= F assigns a new value to V, so x1 keeps the |Power1| product; a negative
                  // power takes its reciprocal.
                  if (mPower1 < 0)
                      x1 = One/V;
                  else
                      x1 = V;

                    
                  for (int i = 0; i < s2; i++)     ///V^s2 
                  {
                      V *= F;
                  }
                if (mPower2 < 0)
                    x2 = One / V;
                else
                    x2 = V;

                 Z = x1 +x2 +mPixel; 
                mCounter++;
		if (mCalculationInfo.BuddhabrotInside ||
                    mCalculationInfo.BuddhabrotOutside ||
                    mCalculationInfo.CalculationPathInside ||
                    mCalculationInfo.CalculationPathOutside)
		   mCalcPath.AddElement(Z);
                // The limit is tested before bailout, so a point that reaches the limit returns
                // mMaxIterations even if it also escaped on that step.
                if (mCounter >= mMaxIterations )
                    return mCounter;
                if (CheckBailout(Z))
                    return mCounter;
            }
        }
    }//class

}//namespace
