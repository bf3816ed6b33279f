/*
 * Re-renders an AVI through a colour palette. Every frame of the input is read, and each pixel is
 * replaced by its colour index in an RColorHolder. The resulting texture is drawn into a new 25
 * fps AVI with the same size as the first frame.
 */
using System;
using RNumericImage;
using System.Drawing;

namespace Lanredor
{
    class RAnimationConverter
    {
        AviFile.AviManager aviManager;
        AviFile.VideoStream aviStream;

        public RAnimationConverter(string InputAnimationFile)
        {
            SetAnimationFile(InputAnimationFile);
        }
        /// <summary>
        /// The finalizer closes the input file that SetAnimationFile opened, if one was opened.
        /// </summary>
        ~RAnimationConverter()
        {
            if (aviManager != null)
                aviManager.Close();
        }

        public void SetAnimationFile(string InputAnimationFile)
        {
            aviManager = new AviFile.AviManager(InputAnimationFile, true);
            aviStream = aviManager.GetVideoStream();
            aviStream.GetFrameOpen();

        }

        public void Convert(string fileName)
        {
            // Frame 0 is read only to size the texture and the output video, then disposed.
            Bitmap tBitmap = aviStream.GetBitmap(0);
            RColorHolder rc = new RColorHolder();
            RNumericImageTexture ti = new RNumericImageTexture(tBitmap.Width, tBitmap.Height);

            FractalAnimator.AviWriter wavi = new FractalAnimator.AviWriter();
            Bitmap wb = wavi.Open(fileName + ".avi", 25, tBitmap.Width, tBitmap.Height);

            // All frames are drawn through this one Graphics on the writer's bitmap, and AddFrame
            // then appends what that bitmap holds.
            Graphics g = Graphics.FromImage(wb);
            tBitmap.Dispose();


            for (int i = 0; i < aviStream.CountFrames; i++)
            {
                // The frame is copied so the stream's bitmap can be disposed at once while the
                // copy is read pixel by pixel.
                using (Bitmap frame = aviStream.GetBitmap(i))
                    tBitmap = new Bitmap(frame);
                // Each pixel of ti takes the index of the frame pixel's colour.
                for (int y = 0; y < tBitmap.Height; y++)
                    for (int x = 0; x < tBitmap.Width; x++)
                        ti[x, y] = rc.GetColorIndex(tBitmap.GetPixel(x, y));
                ti.DrawImage(g);
                wavi.AddFrame();
                tBitmap.Dispose();
            }
            g.Dispose();
            wavi.Close();
        }
    }
}
