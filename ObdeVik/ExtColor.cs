/*
 * Produces random colours: a random named KnownColor, a random opaque RGB colour, or one redrawn
 * until it is dark enough.
 */
using System;
using System.Drawing;

namespace ObdeVik
{
    public static class ExtColor
    {
        public static Color GetRandomKnownColor()
        {
            var val = (KnownColor[])Enum.GetValues(typeof(KnownColor));
            int pos = ExtInt.GetRandomValue(val.Length);
            return Color.FromKnownColor(val[pos]);
        }

        public static Color GetRandomColor()
        {
            // The same maximum applies to every channel; it is exclusive, so 256 lets a channel reach 255.
            int max = 256;
            return Color.FromArgb(ExtInt.GetRandomValue(max), ExtInt.GetRandomValue(max), ExtInt.GetRandomValue(max));
        }

        public static Color GetRandomColor(float maxBrightness)
        {
            Color c;
            // GetBrightness returns 0 to 1, so a limit of 1 or more accepts the first draw, while
            // lower limits need more retries on average.
            do
            {
                c = GetRandomColor();
            } while (c.GetBrightness() > maxBrightness);
            return c;
        }
    }
}
