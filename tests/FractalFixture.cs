using System;
using CRFractal;
using LanredorPluginInterface.RCommon;

// The plug-in holder and the saves to disk work in the current directory, which is one for all.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LanredorTests
{
    /// <summary>
    /// An RFractal as the program makes it: the formulas come from the Plugins folder beside the
    /// tests, which the build fills as it fills the program's.
    /// </summary>
    static class FractalFixture
    {
        public static RFractal Create()
        {
            Lanredor.MainWindow.StartDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            return new RFractal();
        }

        /// <summary>
        /// Input and output both 4 x 4 over (-2, -2)..(2, 2): pixel (2, 2) is the point 0 and
        /// pixel (3, 3) the point 1 + i.
        /// </summary>
        public static RFractal CreateSmall()
        {
            RFractal f = Create();
            foreach (RGridArea g in new[] { f.InputGrid, f.OutputGrid })
            {
                g.Area.Copy(new RArea(-2, -2, 2, 2));
                g.Grid.X = 4;
                g.Grid.Y = 4;
            }
            return f;
        }

        public static ulong Sum(LanredorPluginInterface.RNumericImage.RNumericImageAbstract Image)
        {
            ulong s = 0;
            for (int y = 0; y < Image.Height; y++)
                for (int x = 0; x < Image.Width; x++)
                    s += Image[x, y];
            return s;
        }
    }
}
