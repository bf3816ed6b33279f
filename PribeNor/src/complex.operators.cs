using System;

namespace PribeNor
{
	public partial struct Complex
	{
		#region Multiplication and division
		public static Complex operator * (double left, Complex cRight)
		{
			// A real factor scales both parts.
			cRight._real *= left;
			cRight._imag *= left;
			return cRight;
		}

		public static Complex operator * (Complex cLeft, double right)
		{
			cLeft._real *= right;
			cLeft._imag *= right;
			return cLeft;
		}

		public static Complex operator * (Complex cLeft, Complex cRight)
		{
			// (a + bi)(c + di) = (ac - bd) + (ad + bc)i
			return new Complex(cLeft._real * cRight._real - cLeft._imag * cRight._imag,
				cLeft._real * cRight._imag + cLeft._imag * cRight._real);
		}

		public static Complex operator / (double left, Complex cRight)
		{
			return new Complex(left, 0.0) / cRight;
		}

		public static Complex operator / (Complex cLeft, double right)
		{
			cLeft._real /= right;
			cLeft._imag /= right;
			return cLeft;
		}

		public static Complex operator / (Complex cLeft, Complex cRight)
		{
			// (a + bi)/(c + di) = ((ac + bd) + (bc - ad)i) / (c^2 + d^2)
			double norm = cRight._real * cRight._real + cRight._imag * cRight._imag;
			return new Complex((cLeft._real * cRight._real + cLeft._imag * cRight._imag) / norm,
				(cLeft._imag * cRight._real - cLeft._real * cRight._imag) / norm);
		}
		#endregion

		/// <summary>
		/// r(cos theta + i sin theta).
		/// </summary>
		public static Complex Polar(double r, double theta)
		{
			return new Complex(r * Math.Cos(theta), r * Math.Sin(theta));
		}
	}
}
