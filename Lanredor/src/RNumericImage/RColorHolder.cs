/*
 * Maps colors to small palette indices and treats two colors as equal when each channel matches in
 * its top bits. GetColorIndex searches the stored colors in order and appends the test color when
 * none matches.
 */
using System;
using System.Drawing;

namespace RNumericImage
{
    public class RColorHolder
    {
        private int Precision;
        private Color[] ColorPalete = new Color[50000];
        private int MaxIndex = 0;
        public RColorHolder()
        {
            MaxIndex = 0;
            Precision = 6;
        }

        public UInt32 GetColorIndex(Color TestColor)
        {
            for (UInt32 i = 0; i < MaxIndex; i++)
            {
                // With Precision 6 only the top two bits count: red 200 and red 255 both shift to
                // 3 and match.
                if (ColorPalete[i].R >> Precision == TestColor.R >> Precision &&
                    ColorPalete[i].G >> Precision == TestColor.G >> Precision &&
                    ColorPalete[i].B >> Precision == TestColor.B >> Precision)
                    return i;
            }
            // A color is added only when its bucket is new; with 6-bit precision there are 64
            // buckets, so at most 64 entries are ever stored.
            ColorPalete[MaxIndex] = TestColor;
            MaxIndex++;
            return (UInt32)(MaxIndex - 1);
        }
    }
}
