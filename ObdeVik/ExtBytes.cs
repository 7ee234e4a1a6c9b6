/*
 * Byte-array helpers for in-memory gzip compression and decompression, slicing, removing, joining
 * and reversing, plus conversion to text, hex and Base64. Results are built in fresh arrays,
 * except that AppendBytes, PrependBytes and ReverseBytes may hand back an input array itself when
 * the other operand is null or empty or the input is empty. A null source mostly yields null, but
 * AsString yields an empty string and AppendBytes yields the array to append.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ObdeVik
{
    public static class ExtBytes
    {
        #region Array

        public static byte[] DeflateGzip(this byte[] input)
        {
            if (input == null)
                return null;
            byte[] output;
            using (var outFS = new MemoryStream())
            {
                // The GZipStream must be disposed before outFS is read, because disposal writes
                // the final compressed block and the gzip footer; reading inside the inner using
                // would give truncated data.
                using (var gzipStream = new GZipStream(outFS, CompressionMode.Compress))
                {
                    gzipStream.Write(input, 0, input.Length);
                }
                // Disposing the GZipStream also closes outFS, but ToArray still returns the
                // contents of a closed MemoryStream.
                output = outFS.ToArray();
            }
            return output;
        }

        public static byte[] InflateGzip(this byte[] input)
        {
            if (input == null)
                return null;
            byte[] output;
            using (var ms = new MemoryStream(input))
            using (var gzipStream = new GZipStream(ms, CompressionMode.Decompress))
            using (var outFS = new MemoryStream())
            {
                // CopyTo decompresses until the compressed stream ends, so the output size need
                // not be known in advance.
                gzipStream.CopyTo(outFS);
                output = outFS.ToArray();
            }
            return output;
        }

        public static byte[] SubBytes(this byte[] bSource, int startIdx, int count = 0)
        {
            return bSource.SubBytes((uint)startIdx, (uint)count);
        }

        public static byte[] SubBytes(this byte[] bSource, uint startIdx, uint count = 0)
        {
            if (bSource == null)
                return null;
            uint length = (uint)bSource.Length;

            // Example: for a 10-byte source, startIdx 3 gives a length of 7 here. With count 0
            // that length is kept and bytes 3 to 9 are copied; with count 4 it is replaced and
            // bytes 3 to 6 are copied.
            if (startIdx > 0)
                length -= startIdx;

            if (count > 0)
                length = count;

            byte[] bReturn = new byte[length];
            Array.Copy(bSource, startIdx, bReturn, 0, bReturn.Length);
            return bReturn;
        }

        public static byte[] RemoveBytes(this byte[] bSource, int startIdx, int count)
        {
            if (bSource == null)
                return null;
            // Example: length 10, startIdx 2 and count 3 give a 7-byte array holding bytes 0 and 1
            // followed by bytes 5 to 9.
            byte[] newarray = new byte[bSource.Length - count];
            Array.Copy(bSource, 0, newarray, 0, startIdx);
            Array.Copy(bSource, startIdx + count, newarray, startIdx, bSource.Length - startIdx - count);

            return newarray;
        }

        public static byte[] PrependBytes(this byte[] bSource, byte[] bPrepend)
        {
            if (bSource == null)
                return null;
            if (bPrepend == null)
                return bSource;

            byte[] bReturn = new byte[bSource.Length + bPrepend.Length];
            Array.Copy(bPrepend, 0, bReturn, 0, bPrepend.Length);
            Array.Copy(bSource, 0, bReturn, bPrepend.Length, bSource.Length);

            return bReturn;
        }

        public static byte[] AppendBytes(this byte[] bSource, byte[] bAppend)
        {
            if (bSource == null)
                return bAppend;
            if (bAppend == null || bAppend.Length == 0)
                return bSource;

            byte[] bReturn = new byte[bSource.Length + bAppend.Length];
            Array.Copy(bSource, 0, bReturn, 0, bSource.Length);
            Array.Copy(bAppend, 0, bReturn, bSource.Length, bAppend.Length);

            return bReturn;
        }

        public static byte[] ReverseBytes(this byte[] bSource)
        {
            if (bSource == null)
                return null;
            if (bSource.Length == 0)
                return bSource;

            byte[] bReturn = new byte[bSource.Length];
            int i = 0;
            // o walks backwards from the last byte while i fills the result from the front.
            for (int o = bSource.Length - 1; o >= 0; o--)
            {
                bReturn[i] = bSource[o];
                i++;
            }
            return bReturn;
        }

        #endregion

        #region Conversion

        public static string AsString(this byte[] input, Encoding enc)
        {
            if (input == null)
                return "";
            if (enc == null)
                return Encoding.Default.GetString(input);
            return enc.GetString(input);
        }

        public static string AsString1252(this byte[] input)
        {
            return input.AsString(Encoding.GetEncoding(1252));
        }

        public static string AsHex(this byte[] input, bool removeSplitter = false)
        {
            if (input == null)
                return null;
            // BitConverter.ToString separates bytes with hyphens, e.g. "0A-FF"; removing them
            // gives "0AFF".
            if (removeSplitter)
                return BitConverter.ToString(input).Replace("-", "");
            return BitConverter.ToString(input);
        }

        #endregion

        #region TypeConvert

        public static string AsBase64(this byte[] input)
        {
            if (input == null)
                return null;
            if (input.IsNullOrEmpty())
                return "";
            return Convert.ToBase64String(input);
        }

        #endregion
    }
}
