using System.Drawing;

namespace ObdeVik
{
    public static class FKonfig
    {
        // The colour last chosen in a colour dialog, offered again the next time.
        public static Color customColor { get; set; } = Color.White;
    }
}
