/*
 * Formats a byte as uppercase hex, either with minimal digits (10 gives "A") or with two digits
 * ("0A").
 */
namespace ObdeVik
{
    public static class ExtByte
    {
        public static string AsHex(this byte number)
        {
            return number.ToString("X");
        }

        public static string AsHex2(this byte number)
        {
            return number.ToString("X2");
        }


    }
}
