/*
 * Checks PribeNor's complex arithmetic on small worked values: product, quotient, scaling by a
 * real number, the reciprocal of i, and polar construction.
 */
using System;
using PribeNor;
using Xunit;

namespace LanredorTests
{
    public class PribeNorTests
    {
        [Fact]
        public void ProductQuotientAndPolar()
        {
            Complex a = new Complex(1, 2);
            Complex b = new Complex(3, 4);

            // (1 + 2i)(3 + 4i) = 3 + 4i + 6i - 8 = -5 + 10i. This is exact in doubles, so ==
            // suffices.
            Assert.True(Complex.Multiply(a, b) == new Complex(-5, 10));
            Assert.True(2.0 * a == new Complex(2, 4));
            Complex q = Complex.Divide(a, b);
            // (1 + 2i)(3 - 4i) / 25 = (11 + 2i) / 25 = 0.44 + 0.08i. These values are not exact in
            // binary, so the check compares to 12 decimal places.
            Assert.Equal(0.44, q.Real(), 12);
            Assert.Equal(0.08, q.Imag(), 12);
            Assert.True(a / 2.0 == new Complex(0.5, 1));
            // 1/i = -i
            Complex r = 1.0 / new Complex(0, 1);
            Assert.Equal(0.0, r.Real(), 12);
            Assert.Equal(-1.0, r.Imag(), 12);

            Complex p = Complex.Polar(2, Math.PI / 2);
            Assert.Equal(0.0, p.Real(), 12);
            Assert.Equal(2.0, p.Imag(), 12);
            Assert.True(Complex.Polar(3) == 3.0);
        }
    }
}
