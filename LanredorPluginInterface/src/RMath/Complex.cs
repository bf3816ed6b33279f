/*
 * Represents a complex number as a mutable pair of public double fields and supplies arithmetic
 * operators plus elementary functions. The trigonometric and hyperbolic functions are all built on
 * Exp, and Tan and Tanh then divide their results through the division operator; Log feeds both
 * Log10 and Pow. Double arithmetic does not throw, so zero divisors or the logarithm of zero come
 * out as infinity or NaN. The MySetup methods change the struct in place and hand back a copy of
 * it.
 */
using System;

namespace LanredorPluginInterface.RMath
{
    /// <summary>
    /// This custom struct stores complex numbers and
    /// can perform any main function operations over them
    /// </summary>
    public struct Complex
    {
        public double Real;
        public double Imag;

        /// <param name="real">Sets real part</param>
        /// <param name="imag">Sets imaginary part</param>
        public Complex(double real, double imag)
        {
            Real = real;
            Imag = imag;
        }

        /// <summary>
        /// Complex Conjugate number:   z = a+bi;   z* = a-bi
        /// </summary>
        public Complex Conjugate { get { return new Complex(Real, -Imag); } }

        /// <summary>
        /// Square of the modulus: returns a^2+b^2
        /// </summary>
        public double Norm { get { return Real * Real + Imag * Imag; } }

        /// <summary>
        /// Complex Modulus number:   |z| = sqrt(a^2+b^2);
        /// </summary>
        public double Modulus { get { return Math.Sqrt(Real * Real + Imag * Imag); } }

        /// <summary>
        /// Complex Argument number:   A = atan(b/a)
        /// </summary>
        public double Argument { get { return Math.Atan2(Imag, Real); } }

        /// <summary>
        /// Polar representation of complex number: z = |z|(cos() + isin())
        /// </summary>
        /// <param name="modulus">Complex Modulus</param>
        /// <param name="argument">Comples Argument</param>
        public static Complex Polar(double modulus, double argument)
        {
            return new Complex(modulus * Math.Cos(argument), modulus * Math.Sin(argument));
        }


        #region Mathematical Operators

        // ADDITION
        public static Complex operator +(Complex z1, Complex z2)
        {
            return new Complex(z1.Real + z2.Real, z1.Imag + z2.Imag);
        }

        // SUBTRACTION
        public static Complex operator -(Complex z1, Complex z2)
        {
            return new Complex(z1.Real - z2.Real, z1.Imag - z2.Imag);
        }

        //MULTIPLICATION
        public static Complex operator *(Complex z1, Complex z2)
        {
            // (a+bi)(c+di) = (ac-bd) + (ad+bc)i; for example (1+2i)(3+4i) gives 3-8 = -5 and 4+6 =
            // 10, so -5+10i.
            return new Complex(z1.Real * z2.Real - z1.Imag * z2.Imag, z1.Real * z2.Imag + z1.Imag * z2.Real);
        }

        //DIVISION
        public static Complex operator /(Complex z1, Complex z2)
        {
            // Multiplies by the conjugate of z2 and divides by its squared modulus; a zero z2
            // gives norm 0, so the parts become infinity or NaN.
            double norm = z2.Real * z2.Real + z2.Imag * z2.Imag;
            return new Complex((z1.Real * z2.Real + z1.Imag * z2.Imag) / norm, (z1.Imag * z2.Real - z1.Real * z2.Imag) / norm);
        }

        //EQUALITY
        public static bool operator ==(Complex z1, Complex z2)
        {
            return z1.Real == z2.Real && z1.Imag == z2.Imag;
        }

        public static bool operator !=(Complex z1, Complex z2)
        {
            return z1.Real != z2.Real || z1.Imag != z2.Imag;
        }


        #endregion

        #region Main Functions

        //  COSE ::     Cos(z) = (0.5,0)*( exp(z.Imag,-z.Real) + exp(-z.Imag,z.Real) )
        public static Complex Cos(Complex z)
        {
            // new Complex(-z.Imag, z.Real) is i*z, so n1 = e^(iz) and n2 = e^(-iz), and the cosine
            // is their average.
            Complex n1 = Complex.Exp(new Complex(-z.Imag, z.Real));
            Complex n2 = Complex.Exp(new Complex(z.Imag, -z.Real));

            return new Complex(0.5 * (n1.Real + n2.Real), 0.5 * (n1.Imag + n2.Imag));
        }

        // COSH ::     Cosh(z) = (0.5,0)*( exp(z)+exp(-z) )
        public static Complex Cosh(Complex z)
        {
            Complex n1 = Complex.Exp(z);
            Complex n2 = Complex.Exp(new Complex(-z.Real, -z.Imag));

            return new Complex(0.5 * (n1.Real + n2.Real), 0.5 * (n1.Imag + n2.Imag));
        }

        //  SINE ::  Sin(z) = (0.5,0)*( exp(z.Imag,-z.Real) - exp(-z.Imag,z.Real) )
        public static Complex Sin(Complex z)
        {
            Complex n1 = Complex.Exp(new Complex(-z.Imag, z.Real));
            Complex n2 = Complex.Exp(new Complex(z.Imag, -z.Real));

            // Dividing n1 - n2 by 2i swaps the parts and negates the new imaginary one, which is
            // why the real part uses the imaginary differences and the second part has its
            // operands reversed.
            return new Complex(0.5 * (n1.Imag - n2.Imag), 0.5 * (n2.Real - n1.Real));
        }

        //  SINES ::  Sinh(z) = (0.5,0)*( exp(z)-exp(-z) );
        public static Complex Sinh(Complex z)
        {
            Complex n1 = Complex.Exp(z);
            Complex n2 = Complex.Exp(new Complex(-z.Real, -z.Imag));

            return new Complex(0.5 * (n1.Real - n2.Real), 0.5 * (n1.Imag - n2.Imag));
        }

        //  TAN ::  Tan(z) = Sin(z)/Cos(z)
        public static Complex Tan(Complex z)
        {
            return Complex.Sin(z) / Complex.Cos(z);
        }

        //  TANH ::  Tanh(z) =  Sinh(z)/Cosh(z)
        public static Complex Tanh(Complex z)
        {
            return Complex.Sinh(z) / Complex.Cosh(z);
        }

        //  EXP ::  e^z = e^(a+bi) = e^a*(cos(b)+isin(b))
        public static Complex Exp(Complex z)
        {
            double ea = Math.Exp(z.Real);
            return new Complex(ea * Math.Cos(z.Imag), ea * Math.Sin(z.Imag));
        }

        //   LOG ::    natural log
        public static Complex Log(Complex z)
        {
            // Gives ln|z| + i*Arg(z), with the argument in the range Atan2 returns, -π to π; z = 0
            // gives a real part of negative infinity.
            return new Complex(Math.Log(z.Modulus), z.Argument);
        }

        //  LOG10 ::   log by base 10      =   Log(z)/Log(10)
        public static Complex Log10(Complex z)
        {
            Complex result = Complex.Log(z);
            // Both parts are divided by ln 10 to change the base from e to 10.
            result.Real /= 2.302585092994046;
            result.Imag /= 2.302585092994046;
            return result;
        }

        //  POW ::  math.Pow(num,exp)
        public static Complex Pow(Complex baseNumber, Complex index)
        {
            // Goes through the principal logarithm, so a zero base yields NaN parts rather than 0.
            return Complex.Exp(index * Complex.Log(baseNumber));
        }


        /// <summary>
        /// Multiplies by baseNumber index times; for an index of zero or less the loop never runs
        /// and 1+0i is returned. It reads only its arguments, not this instance.
        /// </summary>
        public Complex PowInt(Complex baseNumber , int index)
        {
            Complex l = new Complex(1,0);
            for (int i = 0; i < index; i++)
            {
                l = l * baseNumber;
            }
            return l;
        }
        

        //  SQRT ::    principal square root
        public Complex Sqrt(Complex z)
        {
            // r is |z| + Re(z); for 3+4i, r = 5 + 3 = 8, giving sqrt(4) = 2 and sqrt(0.5/8)*4 = 1,
            // so 2+i. r is zero only when z lies on the non-positive real axis, where the general
            // formula would divide by zero, so -4 returns 2i instead.
            double r = Math.Sqrt(z.Real * z.Real + z.Imag * z.Imag) + z.Real;
            if (r == 0)
                return new Complex(0, Math.Sqrt(-z.Real));
            return new Complex(Math.Sqrt(0.5 * r), Math.Sqrt(0.5 / r) * z.Imag);
        }

        #endregion

        #region Override Methods

        public override string ToString()
        {
            return string.Format("{0} + {1}i", Real, Imag);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // XOR of the two part hashes gives equal values equal hashes.
            return this.Real.GetHashCode() ^ this.Imag.GetHashCode();
        }

        #endregion

        #region MySetup
        /// <summary>
        /// Called on a variable, this mutates that variable and returns a copy; called on a
        /// temporary such as a property result, only that temporary changes.
        /// </summary>
        public Complex SetReal(double R)
        {
            Real = R;
            return this;
        }

        public Complex SetImag(double I)
        {
            Imag = I;
            return this;
        }

        public Complex AddReal(double aR)
        {
            Real += aR;
            return this;
        }

        public Complex AddImag(double aI)
        {
            Imag += aI;
            return this;
        }
        #endregion
    }
}
