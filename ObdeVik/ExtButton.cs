using System.Drawing;
using System.Windows.Forms;

namespace ObdeVik
{
    public static class ExtButton
    {
        /// <summary>
        /// shows a color dialog, sets the button color on OK and returns the first custom color of the dialog
        /// </summary>
        /// <param name="b"></param>
        /// <param name="customColor"></param>
        /// <returns></returns>
        public static Color ShowColorDialog(this Button b, Color customColor)
        {
            // Without a button there is nothing to pick for, so White stands in as the result.
            if (b == null)
                return Color.White;
            using (ColorDialog cd = new ColorDialog())
            {
                // Custom slot 0 is seeded with the caller's colour and slot 1 with the current
                // back colour, so both can be picked again.
                cd.CustomColors = new int[] { ColorTranslator.ToOle(customColor), ColorTranslator.ToOle(b.BackColor) };
                cd.Color = b.BackColor;
                if (cd.ShowDialog() == DialogResult.OK)
                    b.BackColor = cd.Color;
                // Slot 0 is read even on Cancel, so the caller keeps whatever custom colour the
                // user left there.
                if (cd.CustomColors.Length > 0)
                    customColor = ColorTranslator.FromOle(cd.CustomColors[0]);

            }
            return customColor;
        }

        public static void ShowFontDialog(this Button b)
        {
            if (b == null)
                return;
            using (FontDialog fd = new FontDialog())
            {
                fd.Font = b.Font;
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    b.Font = fd.Font;
                    // The button caption is set to the font's description, so it shows the chosen
                    // font.
                    b.Text = fd.Font.AsString();
                }
            }
        }
    }
}
