/*
 * Defines a value-type complex number held as two doubles, with arithmetic and comparison
 * operators and named static or instance methods that forward to those operators. Because Complex
 * is a struct, each operator receives copies of its operands, changes the copy's fields and
 * returns it, leaving the caller's values untouched. Equality compares doubles exactly, field by
 * field, and every inequality form is the negation of the matching equality. Mixed double/Complex
 * overloads treat the double as a number whose imaginary part is zero.
 */
using System;

namespace PribeNor
{
	public partial struct Complex
	{
		#region Fields
		/// <summary>
		/// Stores the real portion of a complex number.
		/// </summary>
		private double _real;
		/// <summary>
		/// Stores the imaginary portion of a complex number. 
		/// </summary>
		private double _imag; 
		#endregion

		/// <summary>
		/// Constructor for Complex objects taking 2 doubles.
		/// </summary>
		/// <param name="real">Real portion.</param>
		/// <param name="imag">Imaginary portion.</param>
		public Complex(double real, double imag) 
		{
			_real = real;
			_imag = imag;
		}

		public static Complex operator + (Complex cLeft)
		{
			return cLeft;
		}

		public static Complex operator - (Complex cLeft)
		{
			// Both parts of the copy are negated, so -(2, -3) gives (-2, 3) and the caller's
			// operand keeps its value.
			cLeft._imag = -cLeft._imag;
			cLeft._real = -cLeft._real;
			return cLeft;
		}

		public static Complex Plus(Complex cLeft)
		{
			return +cLeft;
		}

		public static Complex Negative(Complex cLeft)
		{
			return -cLeft;
		}

		#region Comparison functions
		//----------------------------------------------------------------------
		// Equality (comparison) functions
		// There are three namings for some basic functions:
		//		Operator:
		//			==
		//		Static:
		//			real == c
		//			c    == real,   c == Complex
		//		Object:
		//			c.Equals(real), c.Equals(c)
		//		Static class like library:
		//			Equals(real, c), Equals(c, real), Equals(c, c)

		public static bool operator == (double left, Complex cRight)
		{
			// A double equals a Complex only when the imaginary part is exactly 0 and the real
			// parts match. For example, 3 == (3, 0) is true but 3 == (3, 1e-12) is false. This is
			// plain IEEE comparison, so a NaN part always makes it false.
			return left == cRight._real && cRight._imag == 0;
		}

		public static bool operator == (Complex cLeft, double right)
		{
			return cLeft._real == right && cLeft._imag == 0;
		}

		public static bool operator == (Complex cLeft, Complex cRight)
		{
			// Both parts must match exactly, with no tolerance, so results of rounding may compare
			// unequal.
			return cLeft._imag == cRight._imag && cLeft._real == cRight._real;
		}


		public static bool Equals(double left, Complex cRight)
		{
			// The static and instance Equals overloads only call the == operators, so their
			// results always agree with ==.
			return left == cRight;
		}

		public static bool Equals(Complex cLeft, double right)
		{
			return cLeft == right;
		}

		public static bool Equals(Complex cLeft, Complex cRight)
		{
			return cLeft == cRight;
		}

		public bool Equals(Complex c)
		{
			return this == c;
		}

		public bool Equals(double number)
		{
			return this == number;
		}
		//----------------------------------------------------------------------

		//----------------------------------------------------------------------
		// Inequality:
		//  functions: for math packages
		//  generally: !(a == b)
		//  and an inverted functions Equals -> NotEqual
		public static bool operator != (double left, Complex cRight)
		{
			// Each inequality is the negation of ==, so a value with a NaN part is reported
			// unequal even to itself.
			return !(left == cRight);
		}

		public static bool operator != (Complex cLeft, double right)
		{
			return !(cLeft == right);
		}

		public static bool operator != (Complex cLeft, Complex cRight)
		{
			return !(cLeft == cRight);
		}

		public static bool NotEqual(double left, Complex cRight)
		{
			return !(left == cRight);
		}

		public static bool NotEqual(Complex cLeft, double right)
		{
			return !(cLeft == right);
		}

		public static bool NotEqual(Complex cLeft, Complex cRight)
		{
			return !(cLeft == cRight);
		}
		#endregion 

		public static Complex Multiply(double left, Complex cRight)
		{
			// The Multiply and Divide overloads forward to the * and / operators, so their
			// results, including on division by zero, are exactly those of the operators.
			return left * cRight;
		}

		public static Complex Multiply(Complex cLeft, double right)
		{
			return cLeft * right;
		}

		public static Complex Multiply(Complex cLeft, Complex cRight)
		{
			return cLeft * cRight;
		}

		public static Complex Divide(double left, Complex cRight)
		{
			return left / cRight;
		}

		public static Complex Divide(Complex cLeft, double right)
		{
			return cLeft / right;
		}

		public static Complex Divide(Complex cLeft, Complex cRight)
		{
			return cLeft / cRight;
		}

		public static Complex operator + (double left, Complex cRight)
		{
			// Adding a double changes only the real part of the copy, so 2 + (1, 4) gives (3, 4).
			cRight._real += left;
			return cRight;
		}

		public static Complex operator + (Complex cLeft, double right)
		{
			cLeft._real += right;
			return cLeft;
		}

		public static Complex operator + (Complex cLeft, Complex cRight)
		{
			// Addition is componentwise: (1, 2) + (3, 4) gives (4, 6).
			cLeft._real += cRight._real;
			cLeft._imag += cRight._imag;
			return cLeft;
		}

		public static Complex Add(double left, Complex cRight)
		{
			return left + cRight;
		}

		public static Complex Add(Complex cLeft, double right)
		{
			return cLeft + right;
		}

		public static Complex Add(Complex cLeft, Complex cRight)
		{
			return cLeft + cRight;
		}

		public static Complex operator - (double left, Complex cRight) 
		{
			// This is computed as negation followed by adding the double. For example, 5 - (2, 3)
			// becomes (-2, -3) + 5, which is (3, -3).
			return -cRight + left;
		}

		public static Complex operator - (Complex cLeft, double right)
		{
			// Subtracting a double changes only the real part, so (5, 2) - 1 gives (4, 2).
			cLeft._real -= right;
			return cLeft;
		}

		public static Complex operator - (Complex cLeft, Complex cRight)
		{
			cLeft._real -= cRight._real;
			cLeft._imag -= cRight._imag;
			return cLeft;
		}

		public static Complex Subtract(double left, Complex cRight)
		{
			return left - cRight;
		}

		public static Complex Subtract(Complex cLeft, double right)
		{
			return cLeft - right;
		}

		public static Complex Subtract(Complex cLeft, Complex cRight)
		{
			return cLeft - cRight;
		}

		//---------------------------------------------------- property functions!
		public double Imag()
		{
			// The parts are read through methods rather than properties. Each has an instance form
			// and a static form that takes the value to read.
			return _imag;
		}

		public static double Imag(Complex c)
		{
			return c._imag;
		}

		public double Real()
		{
			return _real;
		}
		
		public static double Real(Complex c)
		{
			return c._real;
		}

		public static Complex Polar(double r)
		{
			// This passes 0.0 as the second argument of the two-argument Polar overload, so its
			// result is whatever that overload returns.
			return Polar(r, 0.0);
		}
	}
}
