/*
 * Checks RFractal's formula handling: the names it lists, its default formula, and the counts that
 * ZPowerEx and Sum produce, measured against an escape-time loop written here. It also checks that
 * a formula's Function survives save and load, and that each output image keeps its own gradient.
 * Every test starts from FractalFixture, which loads the plug-in formulas from beside the tests.
 */
using System;
using System.Windows.Forms;
using CRFractal;
using LanredorPluginInterface;
using LanredorPluginInterface.RMath;
using Xunit;

namespace LanredorTests
{
    public class ProgramFormulaTests
    {
        [Fact]
        public void TheFormulaListHoldsThePluginAndTheProgramsOwnFormulas()
        {
            RFractal f = FractalFixture.Create();
            ComboBox box = new ComboBox();
            f.FillComboBox(box);

            // The list gives the plug-in's ZPower first, then ZPowerEx and Sum. The default
            // formula is identified by the plug-in's full type name.
            Assert.Equal(new object[] { "ZPower", "ZPowerEx", "Sum" }, new System.Collections.ArrayList(box.Items).ToArray());
            Assert.Equal("LanredorZPowerPlugin.RFractalFormulaZPower", f.GetFormula().GetType().FullName);
        }

        /// <summary>
        /// The counts of an 8 x 8 grid over (-2, -2)..(2, 2) against Step, iterated here.
        /// </summary>
        private static void AssertCounts(RFractal f, Func<Complex, Complex, Complex> Step)
        {
            // An 8 x 8 grid over a width of 4 steps by 0.5, so pixel x sits at -2 + x * 0.5. The
            // right and top edges at 2 are never sampled.
            f.InputGrid.Area.Copy(new LanredorPluginInterface.RCommon.RArea(-2, -2, 2, 2));
            f.InputGrid.Grid.X = 8;
            f.InputGrid.Grid.Y = 8;
            f.Calculate();
            for (int y = 0; y < 8; y++)
                for (int x = 0; x < 8; x++)
                {
                    Complex c = new Complex(-2 + x * 0.5, -2 + y * 0.5);
                    Complex z = new Complex(0, 0);
                    uint n = 0;
                    // The loop steps at least once and stops at 100 steps or once |z| > 2. For z *
                    // z + c: c = -2 - 2i escapes after 1 step, since |z| ≈ 2.83. c = -2 (x = 0, y
                    // = 4) gives z = -2, then 2, 2, and so on; because |z| = 2 does not exceed the
                    // bound, it runs to 100.
                    do
                    {
                        z = Step(z, c);
                        n++;
                    } while (n < 100 && z.Modulus <= 2);
                    // Mandelbrot is indexed column first, then row, like the loop's pixel mapping.
                    Assert.Equal(n, f.Mandelbrot[x, y]);
                }
        }

        [Fact]
        public void ZPowerExIteratesFOfZToThePowerPlusPixel()
        {
            RFractal f = FractalFixture.Create();
            f.SetFormula("ZPowerEx");
            // ZPowerEx with its starting settings must match the plain square plus pixel.
            AssertCounts(f, (z, c) => z * z + c);

            RFractalFormulaPowerEx formula = (RFractalFormulaPowerEx)f.GetFormula();
            // cosRe replaces the real part of z by its cosine and keeps the imaginary part, as the
            // lambda models. Power 3 then cubes that value.
            formula.Function = RFractalFormulaAbstract.RInitFunction.cosRe;
            formula.Power = 3;
            AssertCounts(f, (z, c) => { Complex w = new Complex(Math.Cos(z.Real), z.Imag); return w * w * w + c; });
        }

        [Fact]
        public void SumIteratesTheSumOfTwoPowersOfFOfZPlusPixel()
        {
            RFractal f = FractalFixture.Create();
            f.SetFormula("Sum");
            // cosRe with the powers 3 and 4.
            AssertCounts(f, (z, c) => { Complex w = new Complex(Math.Cos(z.Real), z.Imag); return w * w * w + w * w * w * w + c; });

            RFractalFormulaSum formula = (RFractalFormulaSum)f.GetFormula();
            formula.Function = RFractalFormulaAbstract.RInitFunction.ZN;
            formula.Power1 = 2;
            formula.Power2 = 3;
            AssertCounts(f, (z, c) => z * z + z * z * z + c);

            // A fresh Sum is checked separately, so the defaults assumed by the first AssertCounts
            // are pinned down on their own.
            RFractalFormulaSum plain = new RFractalFormulaSum();
            Assert.Equal(new[] { 3, 4 }, new[] { plain.Power1, plain.Power2 });
            Assert.Equal(RFractalFormulaAbstract.RInitFunction.cosRe, plain.Function);
        }

        /// <summary>
        /// Saves the current formula, then loads what was saved into a new formula of that name.
        /// </summary>
        private static RFractalFormulaAbstract SaveAndLoad(RFractal f, string Name)
        {
            System.IO.MemoryStream data = new System.IO.MemoryStream();
            System.IO.StreamWriter sw = new System.IO.StreamWriter(data);
            f.GetFormula().SaveToFile(sw, Name);
            // StreamWriter buffers its output, so without Flush the stream could still be empty.
            // Position is reset so the reader starts at the first byte.
            sw.Flush();
            data.Position = 0;
            // SetFormula comes between save and load, so the values read are loaded into the
            // formula SetFormula installs, not just left from before.
            f.SetFormula(Name);
            f.GetFormula().LoadFromFile(new System.IO.StreamReader(data));
            return f.GetFormula();
        }

        [Fact]
        public void ZPowerExAndSumKeepTheirFunctionThroughSaveAndLoad()
        {
            RFractal f = FractalFixture.Create();
            f.SetFormula("ZPowerEx");
            ((RFractalFormulaPowerEx)f.GetFormula()).Function = RFractalFormulaAbstract.RInitFunction.cosRe;
            Assert.Equal(RFractalFormulaAbstract.RInitFunction.cosRe, ((RFractalFormulaPowerEx)SaveAndLoad(f, "ZPowerEx")).Function);

            f.SetFormula("Sum");
            ((RFractalFormulaSum)f.GetFormula()).Function = RFractalFormulaAbstract.RInitFunction.ZN;
            // ZN differs from Sum's default cosRe, so this round trip cannot pass on defaults
            // alone.
            Assert.Equal(RFractalFormulaAbstract.RInitFunction.ZN, ((RFractalFormulaSum)SaveAndLoad(f, "Sum")).Function);
        }

        [Fact]
        public void EachOutputImageKeepsItsOwnGradientAcrossCalculations()
        {
            RFractal f = FractalFixture.CreateSmall();
            RCalculationInfo info = f.mCalculationInfo;
            // Every output image is switched on, so each one is computed and can replace its
            // gradient.
            info.BuddhabrotInside = info.CalculationPathInside = info.CalculationPathOutside = true;
            info.TimeSpentInside = info.TimeSpentOutside = true;
            Inferno.Utilities.MarkerList timeSpentOut = f.TimeSpentOut.Gradient;
            timeSpentOut.Add(new Inferno.Utilities.MarkerList.Marker(0.5, System.Drawing.Color.Red));
            f.Calculate();
            // Calculating twice catches a gradient that is swapped out on a later run, not only on
            // the first.
            f.Calculate();

            Assert.Same(timeSpentOut, f.TimeSpentOut.Gradient);
            Assert.Equal(3, timeSpentOut.Count);
            Assert.Equal(Inferno.Utilities.MarkerList.RFunctions.Linear, f.BuddhabrotOut.Gradient.Function);
            object[] gradients = { f.Mandelbrot.Gradient, f.BuddhabrotIn.Gradient, f.BuddhabrotOut.Gradient, f.CalculationPathIn.Gradient,
                f.CalculationPathOut.Gradient, f.TimeSpentIn.Gradient, f.TimeSpentOut.Gradient };
            // The set counts distinct objects, so seven members means no two images share one
            // MarkerList.
            Assert.Equal(gradients.Length, new System.Collections.Generic.HashSet<object>(gradients).Count);
        }
    }
}
