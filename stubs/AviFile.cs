// Stand-in: replaces the AviFile wrapper around Windows' AVI library (avifil32), which Mono
// doesn't have. It reads the uncompressed 24-bit RIFF AVI files that the AviWriter stand-in
// writes, with only the members that the program calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace AviFile
{
    class AviManager
    {
        FileStream mFile;

        public AviManager(string FileName, bool Open)
        {
            mFile = File.OpenRead(FileName);
        }

        public VideoStream GetVideoStream()
        {
            return new VideoStream(mFile);
        }

        public void Close()
        {
            mFile.Close();
        }
    }

    class VideoStream
    {
        BinaryReader mReader;
        int mWidth, mHeight;
        List<long> mFrames = new List<long>();

        public VideoStream(Stream nFile)
        {
            mReader = new BinaryReader(nFile);
        }

        /// <summary>
        /// The bytes of a 24-bit row, padded to 4 as in a DIB.
        /// </summary>
        public static int RowSize(int Width)
        {
            return (Width * 3 + 3) / 4 * 4;
        }

        /// <summary>
        /// Reads the chunks: the size from the stream format, the place of every '00db' frame.
        /// </summary>
        public void GetFrameOpen()
        {
            Stream s = mReader.BaseStream;
            s.Position = 12;
            mFrames.Clear();
            while (s.Position + 8 <= s.Length)
            {
                string l_Id = Encoding.ASCII.GetString(mReader.ReadBytes(4));
                int l_Size = mReader.ReadInt32();
                long l_Next = s.Position + l_Size + (l_Size & 1);
                if (l_Id == "LIST")
                    l_Next = s.Position + 4;
                else if (l_Id == "strf")
                {
                    mReader.ReadInt32();
                    mWidth = mReader.ReadInt32();
                    mHeight = mReader.ReadInt32();
                }
                else if (l_Id == "00db")
                    mFrames.Add(s.Position);
                s.Position = l_Next;
            }
        }

        public int CountFrames
        {
            get { return mFrames.Count; }
        }

        public Bitmap GetBitmap(int Position)
        {
            int l_RowSize = RowSize(mWidth);
            Bitmap l_Bitmap = new Bitmap(mWidth, mHeight, PixelFormat.Format24bppRgb);
            BitmapData l_Data = l_Bitmap.LockBits(new Rectangle(0, 0, mWidth, mHeight), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            mReader.BaseStream.Position = mFrames[Position];
            for (int y = mHeight - 1; y >= 0; y--)
            {
                byte[] l_Row = mReader.ReadBytes(l_RowSize);
                System.Runtime.InteropServices.Marshal.Copy(l_Row, 0, new IntPtr(l_Data.Scan0.ToInt64() + (long)y * l_Data.Stride), mWidth * 3);
            }
            l_Bitmap.UnlockBits(l_Data);
            return l_Bitmap;
        }
    }
}
