using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Inferno.Utilities;
using LanredorPluginInterface.RCommon;

namespace LanredorPluginInterface.RNumericImage
{
    /// <summary>
    /// A grid of numbers, one a pixel, drawn as a picture through a per-pixel colour.
    /// </summary>
    public abstract class RNumericImageAbstract
    {
        private int mWidth;
        private int mHeight;
        private uint[] mValues;
        protected MarkerList mGradient;

        // The largest value, found anew at each drawing.
        protected uint mMaxValue;

        protected RNumericImageAbstract(int nWidth, int nHeight, MarkerList nGradient)
        {
            mGradient = nGradient;
            Resize(nWidth, nHeight);
        }

        private void Resize(int nWidth, int nHeight)
        {
            mWidth = nWidth;
            mHeight = nHeight;
            mValues = new uint[nWidth * nHeight];
        }

        public int Width
        {
            get { return mWidth; }
        }
        public int Height
        {
            get { return mHeight; }
        }

        public uint this[int x, int y]
        {
            get { return mValues[y * mWidth + x]; }
            set { mValues[y * mWidth + x] = value; }
        }

        public MarkerList Gradient
        {
            get { return mGradient; }
        }

        public MarkerList GetGradient()
        {
            return mGradient;
        }

        /// <summary>
        /// Resizes to Grid.X columns and Grid.Y rows; every value starts at 0.
        /// </summary>
        public void SetGrid(RVectorInt Grid)
        {
            Resize(Grid.X, Grid.Y);
        }

        public void SetToInitValue(uint Value)
        {
            for (int i = 0; i < mValues.Length; i++)
                mValues[i] = Value;
        }

        /// <summary>
        /// The colour of pixel (x, y); mMaxValue holds the largest value while the picture is made.
        /// </summary>
        protected abstract Color GetPixelColor(int x, int y);

        private Bitmap CreateBitmap()
        {
            mMaxValue = 0;
            foreach (uint v in mValues)
                mMaxValue = Math.Max(mMaxValue, v);

            int[] l_Pixels = new int[mValues.Length];
            for (int y = 0; y < mHeight; y++)
                for (int x = 0; x < mWidth; x++)
                    l_Pixels[y * mWidth + x] = GetPixelColor(x, y).ToArgb();

            // A 32 bit row needs no padding, so the pixels go in as one block.
            Bitmap l_Bitmap = new Bitmap(mWidth, mHeight, PixelFormat.Format32bppArgb);
            BitmapData l_Data = l_Bitmap.LockBits(new Rectangle(0, 0, mWidth, mHeight), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(l_Pixels, 0, l_Data.Scan0, l_Pixels.Length);
            l_Bitmap.UnlockBits(l_Data);
            return l_Bitmap;
        }

        /// <summary>
        /// Draws the picture at (0, 0). An image without pixels draws nothing.
        /// </summary>
        public void DrawImage(Graphics g)
        {
            if (mValues.Length == 0)
                return;
            using (Bitmap l_Bitmap = CreateBitmap())
                g.DrawImage(l_Bitmap, 0, 0, mWidth, mHeight);
        }

        /// <summary>
        /// Saves the picture as JPEG or GIF for a .jpg, .jpeg or .gif file, else as BMP.
        /// </summary>
        public void SaveBitMap(string FileName)
        {
            string l_Extension = Path.GetExtension(FileName).ToLowerInvariant();
            ImageFormat l_Format = ImageFormat.Bmp;
            if (l_Extension == ".jpg" || l_Extension == ".jpeg")
                l_Format = ImageFormat.Jpeg;
            else if (l_Extension == ".gif")
                l_Format = ImageFormat.Gif;
            using (Bitmap l_Bitmap = CreateBitmap())
                l_Bitmap.Save(FileName, l_Format);
        }

        /// <summary>
        /// Saves into the current directory under the first free name Lanredor{n}.bmp.
        /// </summary>
        public void SaveBitMap()
        {
            SaveBitMap(GetFreeFileName(".bmp"));
        }

        public void SaveDataToFile(string FileName)
        {
            using (BinaryWriter bw = new BinaryWriter(File.Create(FileName)))
            {
                bw.Write(mWidth);
                bw.Write(mHeight);
                foreach (uint v in mValues)
                    bw.Write(v);
            }
        }

        /// <summary>
        /// Saves into the current directory under the first free name Lanredor{n}.rni.
        /// </summary>
        public void SaveDataToFile()
        {
            SaveDataToFile(GetFreeFileName(".rni"));
        }

        /// <summary>
        /// Replaces the size and the values with the file's once all are read; a load that
        /// throws leaves the image as it was.
        /// </summary>
        public void LoadDataFromFile(string FileName)
        {
            using (BinaryReader br = new BinaryReader(File.OpenRead(FileName)))
            {
                int l_Width = br.ReadInt32();
                int l_Height = br.ReadInt32();
                uint[] l_Values = new uint[l_Width * l_Height];
                for (int i = 0; i < l_Values.Length; i++)
                    l_Values[i] = br.ReadUInt32();
                mWidth = l_Width;
                mHeight = l_Height;
                mValues = l_Values;
            }
        }

        private static string GetFreeFileName(string Extension)
        {
            int n = 0;
            while (File.Exists("Lanredor" + n + Extension))
                n++;
            return "Lanredor" + n + Extension;
        }
    }
}
