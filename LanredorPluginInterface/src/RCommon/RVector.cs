/*
 * Holds mutable 2D points or offsets as double pairs (RVector) and int pairs (RVectorInt), and
 * stores them in a four-line text layout. SaveToFile writes a label line before each coordinate.
 * LoadFromFile reads those lines back in the same order and skips each label, so it must start
 * where a matching SaveToFile began writing. Arithmetic operators on RVector build new instances,
 * while Mult and Set change the existing one.
 */
using System;
using System.IO;

namespace  LanredorPluginInterface.RCommon
{
    public class RVector
    {
        private double mX;
        private double mY;

        public RVector()
        {
            mX = 0.0;
            mY = 0.0;
        }
        public RVector(double nX, double nY)
        {
            mX = nX;
            mY = nY;
        }

        public double X
        {
            get
            {
        	    return mX;
            }
            set
            {
    	        mX = value;
            }
        }
        public double Y
        {
            get
            {
	            return mY;
            }
            set
            {
	            mY = value;
            }
        }

        /// <summary>
        /// Scales in place, unlike operator *, which leaves A unchanged and returns a new vector;
        /// for example (2,3) with mult 2 becomes (4,6).
        /// </summary>
        public void Mult(double mult)
        {
            mX = mult * mX;
            mY = mult * mY;
        }

        public void LoadFromFile(StreamReader sr)
        {
            string line = sr.ReadLine();
            line = sr.ReadLine();
            mX = Convert.ToDouble(line);

            line = sr.ReadLine();

            line = sr.ReadLine();
            mY = Convert.ToDouble(line);
        }
        public void SaveToFile(StreamWriter sw, string ExtraInfo)
        {
            sw.WriteLine(ExtraInfo + " X:");
            sw.WriteLine(mX);
            sw.WriteLine(ExtraInfo + "Y:");
            sw.WriteLine(mY);
        }

        public static RVector operator +(RVector A, RVector B)
        {
            return new RVector(B.mX + A.mX, B.mY + A.mY);
        }

        public static RVector operator -(RVector A, RVector B)
        {
            return new RVector(A.mX - B.mX, A.mY - B.mY);
        }

        public static RVector operator *(RVector A, double B)
        {
            return new RVector((A.mX * B), (A.mY * B));
        }


        /// <summary>
        /// Dividing by zero follows double rules, giving infinity or NaN rather than an exception.
        /// </summary>
        public static RVector operator /(RVector A, double B)
        {
            return new RVector((A.mX / B), (A.mY / B));
        }


        /// <summary>
        /// Copies the coordinates rather than the reference, so later changes to A do not affect
        /// this vector.
        /// </summary>
        public void Set(RVector A)
        {
            X = A.X;
            Y = A.Y;
        }
    }

    public class RVectorInt
    {
        private int mX;
        private int mY;

        public RVectorInt()
        {
            mX = 0;
            mY = 0;
        }
        public RVectorInt(int nX, int nY)
        {
            mX = nX;
            mY = nY;
        }

        public int X
        {
            get
            {
                return mX;
            }
            set
            {
                mX = value;
            }
        }
        public int Y
        {
            get
            {
                return mY;
            }
            set
            {
                mY = value;
            }
        }
        /// <summary>
        /// Uses the same four-line layout as RVector.LoadFromFile but parses with Convert.ToInt32,
        /// so a value such as 1.5 throws.
        /// </summary>
        public void LoadFromFile(StreamReader sr)
        {
            string line = sr.ReadLine();
            line = sr.ReadLine();
            mX = Convert.ToInt32(line);

            line = sr.ReadLine();

            line = sr.ReadLine();
            mY = Convert.ToInt32(line);
        }
        public void SaveToFile(StreamWriter sw, string ExtraInfo)
        {
            sw.WriteLine(ExtraInfo + " X:");
            sw.WriteLine(mX);
            sw.WriteLine(ExtraInfo + "Y:");
            sw.WriteLine(mY);
        }
    }
}
