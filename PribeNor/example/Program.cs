using System;
using PribeNor;

namespace PribeNorExample
{
	/// <summary>
	/// Prints a product, a quotient and a polar value computed with PribeNor.Complex.
	/// </summary>
	class Program
	{
		static void Main()
		{
			Complex a = new Complex(1, 2);
			Complex b = new Complex(3, 4);
			Complex product = a * b;
			Complex quotient = a / b;
			Complex polar = Complex.Polar(2, Math.PI / 2);
			Console.WriteLine("(1+2i)*(3+4i) = " + product.Real() + " + " + product.Imag() + "i");
			Console.WriteLine("(1+2i)/(3+4i) = " + quotient.Real() + " + " + quotient.Imag() + "i");
			Console.WriteLine("Polar(2, pi/2) = " + polar.Real() + " + " + polar.Imag() + "i");
		}
	}
}
