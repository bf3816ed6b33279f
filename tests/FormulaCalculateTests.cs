/*
 * Runs Calculate on fixture fractals and checks each output image against small orbits worked out
 * by hand. The tests cover the Mandelbrot counts, the way each image's flag on mCalculationInfo
 * decides whether Calculate touches it, where time-spent counts land, how calculation paths are
 * drawn and clipped, and how an optimization area forces full counts.
 */
using CRFractal;
using LanredorPluginInterface;
using LanredorPluginInterface.RNumericImage;
using Xunit;

namespace LanredorTests
{
    public class FormulaCalculateTests
    {
        [Fact]
        public void ZPowerCountsTheFullIterationsInsideAndFewOutside()
        {
            RFractal f = FractalFixture.CreateSmall();
            f.Calculate();

            // Pixel (2, 2) lies over 0, whose orbit never escapes, so it reaches the fixture's
            // limit of 100.
            Assert.Equal(100u, f.Mandelbrot[2, 2]);
            // 1+i, then 1+3i, which escapes.
            Assert.Equal(2u, f.Mandelbrot[3, 3]);
        }

        [Fact]
        public void EachOutputImageFillsOnlyWhileItsFlagIsOn()
        {
            RFractal f = FractalFixture.CreateSmall();
            // info is the same object the fractal reads, so setting its flags here changes what
            // Calculate does.
            RCalculationInfo info = f.mCalculationInfo;
            info.BuddhabrotInside = info.BuddhabrotOutside = true;
            info.CalculationPathInside = info.CalculationPathOutside = true;
            info.TimeSpentInside = info.TimeSpentOutside = true;
            f.Calculate();

            RNumericImageAbstract[] images = { f.BuddhabrotIn, f.BuddhabrotOut, f.CalculationPathIn, f.CalculationPathOut, f.TimeSpentIn, f.TimeSpentOut };
            ulong[] sums = new ulong[images.Length];
            for (int i = 0; i < images.Length; i++)
            {
                sums[i] = FractalFixture.Sum(images[i]);
                Assert.True(sums[i] > 0, "image " + i + " is empty");
            }
            // The start point's own pixel gets the count, inside or outside.
            Assert.Equal(100u, f.TimeSpentIn[2, 2]);
            Assert.Equal(2u, f.TimeSpentOut[3, 3]);
            // The inside orbit of 0 stays at 0: 100 points into its pixel, a path of zero length.
            Assert.True(f.BuddhabrotIn[2, 2] >= 100);
            Assert.Equal(0u, f.BuddhabrotOut[2, 2]);

            // Every flag is now off, MSet included, and Mandelbrot is filled with 7. If the sums
            // and the 7 are unchanged after this run, Calculate neither cleared nor wrote any
            // image whose flag is off.
            info.MSet = false;
            info.BuddhabrotInside = info.BuddhabrotOutside = false;
            info.CalculationPathInside = info.CalculationPathOutside = false;
            info.TimeSpentInside = info.TimeSpentOutside = false;
            f.Mandelbrot.SetToInitValue(7);
            f.Calculate();

            for (int i = 0; i < images.Length; i++)
                Assert.Equal(sums[i], FractalFixture.Sum(images[i]));
            Assert.Equal(7u, f.Mandelbrot[3, 3]);
        }

        [Fact]
        public void TimeSpentPutsEachCountIntoThePixelOfItsOwnStartPoint()
        {
            // Input and output are the same 400 x 200 grid over (-2, -1)..(2, 1).
            RFractal f = FractalFixture.Create();
            f.mCalculationInfo.TimeSpentInside = f.mCalculationInfo.TimeSpentOutside = true;
            f.Calculate();

            // Each start point is either inside or outside, and input and output share one grid.
            // So at every pixel exactly one of the two time-spent images holds that pixel's
            // Mandelbrot count.
            for (int y = 0; y < 200; y++)
                for (int x = 0; x < 400; x++)
                    Assert.Equal(f.Mandelbrot[x, y], f.TimeSpentIn[x, y] + f.TimeSpentOut[x, y]);
        }

        [Fact]
        public void CalculationPathAddsEveryPixelOnTheLineAndDropsWhatLiesOutside()
        {
            RFractal f = FractalFixture.Create();
            f.InputGrid.Area.Copy(new LanredorPluginInterface.RCommon.RArea(1, 1, 2, 2));
            // A 1 x 1 input grid over 1..2 gives the single start point 1 + i.
            f.InputGrid.Grid.X = 1;
            f.InputGrid.Grid.Y = 1;
            // Output: 8 x 4 pixels over real 0..8, imaginary 0..4, one pixel a unit.
            f.OutputGrid.Area.Copy(new LanredorPluginInterface.RCommon.RArea(0, 0, 8, 4));
            f.OutputGrid.Grid.X = 8;
            f.OutputGrid.Grid.Y = 4;
            // Buddhabrot Outside is switched off, so only the path image is tested.
            f.mCalculationInfo.BuddhabrotOutside = false;
            f.mCalculationInfo.CalculationPathOutside = true;
            f.Calculate();

            // The orbit of 1 + i is 1+i, 1+3i: from (1, 1) to (1, 3) in output pixels: (1, 1), (1, 2), (1, 3).
            Assert.Equal(3u, FractalFixture.Sum(f.CalculationPathOut));
            Assert.Equal(1u, f.CalculationPathOut[1, 1]);
            Assert.Equal(1u, f.CalculationPathOut[1, 2]);
            Assert.Equal(1u, f.CalculationPathOut[1, 3]);

            // Two rows: the part of the line below them is dropped.
            f.OutputGrid.Area.Copy(new LanredorPluginInterface.RCommon.RArea(0, 0, 8, 2));
            // Only imaginary 0..2 is kept, so (1, 2) and (1, 3) fall outside the output. They are
            // dropped rather than clamped onto the edge, which leaves a sum of 1.
            f.OutputGrid.Grid.Y = 2;
            f.Calculate();
            Assert.Equal(1u, FractalFixture.Sum(f.CalculationPathOut));
            Assert.Equal(1u, f.CalculationPathOut[1, 1]);
        }

        [Fact]
        public void AnOptimizationAreaCountsItsPixelsAsInside()
        {
            RFractal f = FractalFixture.CreateSmall();
            LanredorPluginInterface.RCommon.RArea a = f.Optimization.GetActive();
            // The area covers 1 + i at pixel (3, 3), which otherwise escapes after 2 steps.
            a.Copy(new LanredorPluginInterface.RCommon.RArea(0.5, 0.5, 1.5, 1.5));
            f.Calculate();

            // Inside the area the full 100 is counted without iterating. Pixel (0, 0) lies outside
            // it and keeps its normal count of 1.
            Assert.Equal(100u, f.Mandelbrot[3, 3]);
            Assert.Equal(1u, f.Mandelbrot[0, 0]);
        }
    }
}
