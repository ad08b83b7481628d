using System;
using System.Drawing;

namespace EvreNo.Helpers
{
    /// <summary>
    /// Movement detection for watch mode: each frame is scaled down to grey levels and compared
    /// with the frame before it.
    /// </summary>
    class Imaging
    {
        private const int SampleWidth = 64;
        private const int SampleHeight = 48;
        // A pixel has changed when its grey level moves by more than this
        private const int PixelThreshold = 25;
        // Movement when more than this share of the pixels has changed
        private const double ChangedShare = 0.02;

        private static byte[] _lastFrame;

        public static bool ProcessImage(Bitmap frame)
        {
            byte[] grey = new byte[SampleWidth * SampleHeight];
            using (Bitmap small = new Bitmap(frame, SampleWidth, SampleHeight))
            {
                for (int y = 0; y < SampleHeight; y++)
                {
                    for (int x = 0; x < SampleWidth; x++)
                    {
                        Color c = small.GetPixel(x, y);
                        grey[y * SampleWidth + x] = (byte)((c.R * 299 + c.G * 587 + c.B * 114) / 1000);
                    }
                }
            }

            byte[] last = _lastFrame;
            _lastFrame = grey;
            if (last == null) return false;

            int changed = 0;
            for (int i = 0; i < grey.Length; i++)
            {
                if (Math.Abs(grey[i] - last[i]) > PixelThreshold) changed++;
            }
            return changed > grey.Length * ChangedShare;
        }
    }
}
