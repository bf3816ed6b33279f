using System.Drawing;
using Inferno.Utilities;
using LanredorPluginInterface.RNumericImage;
using RImageTexture;

namespace RNumericImage
{
    /// <summary>
    /// A numeric image whose pixels take their colour from a texture holder: the value picks the
    /// texture, and the pixel's place picks the colour in it.
    /// </summary>
    class RNumericImageTexture : RNumericImageAbstract
    {
        private RTextureHolder mTextures;

        public RNumericImageTexture(int nWidth, int nHeight)
            : base(nWidth, nHeight, new MarkerList())
        {
            mTextures = new RTextureHolder();
        }

        protected override Color GetPixelColor(int x, int y)
        {
            return mTextures.GetColor(x, y, this[x, y]);
        }
    }
}
