/*
 * Converts integers to byte arrays and hex strings, and draws random integers from a range using
 * RNGCryptoServiceProvider with rejection sampling. AsBytes and AsHex reverse BitConverter output
 * so that, on little-endian hosts, the most significant byte comes first before trimming; the
 * RemoveBytes, byte-array AsHex and SubstringFrom helpers they call come from other extension
 * classes.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;


namespace ObdeVik
{
    /// <summary>
    /// Static class to provide extensions of funtionality for the integer class.
    /// </summary>
    public static class ExtInt
    {
        #region==↧ Converting to Byte Array↧==        
        public static byte[] AsBytes(this int number, bool isMSB, int numPlaces = 0)
        {
            byte[] retVal = BitConverter.GetBytes(number);
            Array.Reverse(retVal); // ← MSB
            // numPlaces 1 to 3 keeps only the last n bytes, the least significant: 0x00012345 with
            // 2 gives {0x23, 0x45}; any other value keeps all four bytes.
            switch (numPlaces) {
                case 3: retVal = retVal.RemoveBytes(0, 1); break;
                case 2: retVal = retVal.RemoveBytes(0, 2); break;
                case 1: retVal = retVal.RemoveBytes(0, 3); break;
                default: break;
            }
            // isMSB true reverses the array back, so the least significant byte comes first.
            if (isMSB) Array.Reverse(retVal);
            return retVal;
        }
        public static string AsHex(this int number, bool isMSB, bool removeSplitter = false, bool removeLeadingZero = false)
        {
            byte[] tmp = BitConverter.GetBytes(number);
            Array.Reverse(tmp);
            // Sortieren - remove leading zero
            byte[] work;
            // Leading zero bytes are dropped, but at least one byte is always kept: 0 gives {0x00}
            // and 0x00001234 gives {0x12, 0x34}.
            if (tmp[0] == 0 && tmp[1] == 0 && tmp[2] == 0) {
                work = tmp.RemoveBytes(0, 3);
            } else if (tmp[0] == 0 && tmp[1] == 0) {
                work = tmp.RemoveBytes(0, 2);
            } else if (tmp[0] == 0) {
                work = tmp.RemoveBytes(0, 1);
            } else {
                work = tmp;
            }
            // Here isMSB false reverses, so the byte order is the opposite of AsBytes for the same
            // flag value.
            if (!isMSB) Array.Reverse(work);
            string s = work.AsHex(removeSplitter);
            if (removeLeadingZero) {
                s = s.StartsWith("0") ? s.SubstringFrom("0") : s;
            }
            return s;
        }
        public static string AsHex(this int number)
        {
            // Shorthand for isMSB true with the splitter and leading zero removed.
            return AsHex(number, true, true, true);
        }
        /// <summary>
        /// Returns cryptographically strongly random positive Int number in specified range
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <returns></returns>
        public static int GetRandomValue(this int max,int min=0)
        {
            if (min > max) throw new ArgumentOutOfRangeException("min");
            if (min == max) return min;
            using (var rngCsp = new RNGCryptoServiceProvider()) {
                // AsBytes with no numPlaces returns four bytes, so this array only serves as a
                // 4-byte buffer that GetBytes overwrites.
                byte[] randomNumber = AsBytes(max, false);
                // The difference is taken in long so a negative min cannot overflow int; the
                // result lies in [min, max), max itself is never returned.
                ulong range = (ulong)((long)max - min);
                // limit is the largest multiple of range not above 2^32, and draws at or above it
                // are rejected so the modulo is uniform; for min 0, max 10 the range is 10 and
                // limit is 4294967290.
                ulong limit = 0x100000000UL - (0x100000000UL % range);
                ulong value;
                do {
                    rngCsp.GetBytes(randomNumber);
                    value = BitConverter.ToUInt32(randomNumber, 0);
                } while (value >= limit);
                return (int)(min + (long)(value % range));
            }
        }
        #endregion Converting
    }
}
