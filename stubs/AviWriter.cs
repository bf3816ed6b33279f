// Stand-in: replaces the AviWriter wrapper around Windows' AVI library (avifil32), which Mono
// doesn't have. It writes a plain RIFF AVI with uncompressed 24-bit frames, with only the members
// that the program calls.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace FractalAnimator
{
    class AviWriter
    {
        BinaryWriter mWriter;
        Bitmap mBitmap;
        int mFrames;
        long mTotalFramesPos, mLengthPos, mMoviSizePos;
        MemoryStream mIndex;

        /// <summary>
        /// Creates the file and returns the bitmap that each frame is drawn into before AddFrame.
        /// </summary>
        public Bitmap Open(string FileName, int FramesPerSecond, int Width, int Height)
        {
            mBitmap = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
            mWriter = new BinaryWriter(File.Create(FileName));
            mIndex = new MemoryStream();
            mFrames = 0;
            int l_FrameSize = AviFile.VideoStream.RowSize(Width) * Height;

            Id("RIFF"); mWriter.Write(0); Id("AVI ");
            Id("LIST"); mWriter.Write(192); Id("hdrl");
            Id("avih"); mWriter.Write(56);
            mWriter.Write(1000000 / FramesPerSecond); mWriter.Write(l_FrameSize * FramesPerSecond);
            mWriter.Write(0); mWriter.Write(0x10);
            mTotalFramesPos = mWriter.BaseStream.Position;
            mWriter.Write(0); mWriter.Write(0); mWriter.Write(1); mWriter.Write(l_FrameSize);
            mWriter.Write(Width); mWriter.Write(Height); mWriter.Write(new byte[16]);
            Id("LIST"); mWriter.Write(116); Id("strl");
            Id("strh"); mWriter.Write(56);
            Id("vids"); Id("DIB "); mWriter.Write(0); mWriter.Write(0); mWriter.Write(0);
            mWriter.Write(1); mWriter.Write(FramesPerSecond); mWriter.Write(0);
            mLengthPos = mWriter.BaseStream.Position;
            mWriter.Write(0); mWriter.Write(l_FrameSize); mWriter.Write(-1); mWriter.Write(0);
            mWriter.Write((short)0); mWriter.Write((short)0); mWriter.Write((short)Width); mWriter.Write((short)Height);
            Id("strf"); mWriter.Write(40);
            mWriter.Write(40); mWriter.Write(Width); mWriter.Write(Height); mWriter.Write((short)1); mWriter.Write((short)24);
            mWriter.Write(0); mWriter.Write(l_FrameSize); mWriter.Write(new byte[16]);
            Id("LIST"); mMoviSizePos = mWriter.BaseStream.Position; mWriter.Write(0); Id("movi");
            return mBitmap;
        }

        private void Id(string FourCC)
        {
            mWriter.Write(Encoding.ASCII.GetBytes(FourCC));
        }

        /// <summary>
        /// Appends the bitmap's present picture as the next frame, rows bottom-up as in a DIB.
        /// </summary>
        public void AddFrame()
        {
            int l_RowSize = AviFile.VideoStream.RowSize(mBitmap.Width);
            BitmapData l_Data = mBitmap.LockBits(new Rectangle(0, 0, mBitmap.Width, mBitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            byte[] l_Row = new byte[Math.Abs(l_Data.Stride)];
            long l_Offset = mWriter.BaseStream.Position - (mMoviSizePos + 4);
            Id("00db"); mWriter.Write(l_RowSize * mBitmap.Height);
            for (int y = mBitmap.Height - 1; y >= 0; y--)
            {
                System.Runtime.InteropServices.Marshal.Copy(new IntPtr(l_Data.Scan0.ToInt64() + (long)y * l_Data.Stride), l_Row, 0, l_Row.Length);
                mWriter.Write(l_Row, 0, l_RowSize);
            }
            mBitmap.UnlockBits(l_Data);

            BinaryWriter l_Index = new BinaryWriter(mIndex);
            l_Index.Write(Encoding.ASCII.GetBytes("00db")); l_Index.Write(0x10);
            l_Index.Write((int)l_Offset); l_Index.Write(l_RowSize * mBitmap.Height);
            mFrames++;
        }

        /// <summary>
        /// Writes the index and the sizes and frame counts that were left open, and closes the file.
        /// </summary>
        public void Close()
        {
            long l_MoviEnd = mWriter.BaseStream.Position;
            Id("idx1"); mWriter.Write((int)mIndex.Length); mWriter.Write(mIndex.ToArray());
            long l_End = mWriter.BaseStream.Position;
            Patch(4, l_End - 8);
            Patch(mMoviSizePos, l_MoviEnd - mMoviSizePos - 4);
            Patch(mTotalFramesPos, mFrames);
            Patch(mLengthPos, mFrames);
            mWriter.Close();
            mBitmap.Dispose();
        }

        private void Patch(long Position, long Value)
        {
            mWriter.Seek((int)Position, SeekOrigin.Begin);
            mWriter.Write((int)Value);
        }
    }
}
