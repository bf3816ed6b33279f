/*
 * Holds a bitmap loaded from a file and keeps its path, so Save writes only the path and Load
 * reopens the bitmap from that path.
 */
using System.Drawing;
using System.IO;

namespace RImageTexture
{
    class RTexture
    {
        Bitmap mBitmap;
        string mFileName;

        public RTexture(string TextureFileName)
        {
            mFileName = TextureFileName;
            LoadBitmap(TextureFileName);
        }

        /// <summary>
        /// The new bitmap is opened before the old one is disposed, so a failed open leaves the old
        /// bitmap in use.
        /// </summary>
        public void Load(StreamReader sr)
        {
            mFileName = sr.ReadLine();
            Bitmap old = mBitmap;
            mBitmap = new Bitmap(mFileName);
            if (old != null)
                old.Dispose();
        }

        public void LoadBitmap(string TextureFileName)
        {
            mBitmap = new Bitmap(TextureFileName);
        }

        public Color GetPixel(int i, int j)
        {
            // Coordinates outside the bitmap give black instead of throwing.
            if (i < mBitmap.Width && i >= 0 && j < mBitmap.Height && j >= 0)
                return mBitmap.GetPixel(i, j);
            else
                return Color.Black;
        }

        public void Save(StreamWriter sw)
        {
            sw.WriteLine(mFileName);
        }
    }
}
