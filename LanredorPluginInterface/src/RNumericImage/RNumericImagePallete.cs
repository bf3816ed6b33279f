using System.Drawing;
using Inferno.Utilities;
using LanredorPluginInterface.RCommon;

namespace LanredorPluginInterface.RNumericImage
{
    /// <summary>
    /// A numeric image coloured through its gradient: each value is scaled by the largest value
    /// with the gradient's Function.
    /// </summary>
    public class RNumericImagePallete : RNumericImageAbstract
    {
        public RNumericImagePallete()
            : this(0, 0)
        {
        }

        public RNumericImagePallete(int nWidth, int nHeight)
            : base(nWidth, nHeight, new MarkerList())
        {
        }

        public RNumericImagePallete(RVectorInt nGrid, MarkerList nGradient)
            : base(nGrid.X, nGrid.Y, nGradient)
        {
        }

        protected override Color GetPixelColor(int x, int y)
        {
            return mGradient.GetColor(mGradient.Scale(this[x, y], mMaxValue));
        }
    }
}
