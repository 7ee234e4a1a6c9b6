/*
 * String extension helpers covering several areas. They cut substrings around markers and convert
 * hex, Base64 and PEM. They parse ISO dates and numbers, round-trip colours and fonts through
 * 'a|b|c' strings, and extract lists and key=value dictionaries. They also pack gzip data into
 * code page 1252 strings, compute edit distance, and show small WinForms text windows. The As*
 * number and bool parsers return a default instead of throwing. Some hex, colour and font parsers
 * throw or show a MessageBox on bad input. The counted Substring overloads loop over the
 * single-occurrence ones. CreateForm builds the window that ShowDialog and Show display, and
 * RTB_KeyDown closes it.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.IO.Compression;

namespace ObdeVik
{
    public static class ExtString
    {
        public static bool IsParameterString(this string value)
        {
            return !value.IsNullOrEmpty() && value.IndexOf('\u0002') >= 0 && value.IndexOf('\u0003') >= 0;
        }
        public static Dictionary<string, string> AsParameterDic(this string value)
        {
            return new Dictionary<string, string>().FromParameterString(value);
        }
        public static string Enumname(object currentEnum)
        {
            // A value with no named member gives null, and a null argument throws when GetType is
            // called.
            return Enum.GetName(currentEnum.GetType(), currentEnum);
        }
        /// <summary>
        /// hexString to int value
        /// </summary>
        public static int HexStringToInt32(this string hexString)
        {
            // Null or empty input gives 0. Invalid hex shows the exception text in a MessageBox
            // and also gives 0. For example, 'ff' gives 255, and '80000000' gives int.MinValue
            // because the digits are read as a 32-bit two's-complement value.
            if (string.IsNullOrEmpty(hexString)) return 0;
            int result = 0;
            try
            {
                result = Convert.ToInt32(hexString, 16);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            return result;
        }

        public static byte HexStringToByte(this string hexString)
        {
            // Throws FormatException for non-hex text and OverflowException above 'FF'.
            return Convert.ToByte(hexString, 16);
        }

        public static byte[] HexStringToBytes(this string hexString, string splitter = "")
        {
            if (hexString == null) return null;

            // The splitter is removed first, so '0A-FF' with '-' becomes '0AFF' and yields 0x0A,
            // 0xFF. An odd trailing character is ignored because the length is halved: 'ABC' gives
            // one byte.
            string hResult = string.IsNullOrEmpty(splitter) ? hexString : hexString.Replace(splitter, "");
            if (string.IsNullOrEmpty(hResult)) return new byte[] { };
            byte[] bResult = new byte[hResult.Length / 2];
            int iResLen = bResult.Length;
            int j = 0;
            for (int i = 0; i < iResLen; i++)
            {
                j = i * 2;
                try
                {
                    bResult[i] = byte.Parse(hResult.Substring(j, 2), System.Globalization.NumberStyles.HexNumber);
                }
                catch
                {
                    // A bad pair becomes 0x00 after a MessageBox, and the loop goes on with the
                    // next pair.
                    bResult[i] = 0x00;
                    MessageBox.Show("Format Exception: angegebener Wert ist kein HexByte (" + hResult.Substring(j, 2) + ")");
                }
            }
            return bResult;
        }

        /// <summary>
        /// Text hinter dem occuranceCount-ten Vorkommen von 'from'
        /// </summary>
        public static string SubstringFrom(this string text, string from, int occuranceCount)
        {
            // Applies the single cut once per count, so ('a.b.c', '.', 2) gives 'c'. Once 'from'
            // no longer occurs, the text stays as it is.
            string result = text;
            for (int x = 0; x < occuranceCount; x++)
            {
                result = SubstringFrom(result, from);
            }
            return result;
        }
        /// <summary>
        /// Text bis einschliesslich zum occuranceCount-ten Vorkommen von 'to'
        /// </summary>
        public static string SubstringTo(this string text, string to, int occuranceCount)
        {
            // Each pass appends the text up to and including the next 'to', then drops that part
            // from the buffer. For example, ('a.b.c', '.', 2) gives 'a.' + 'b.' = 'a.b.'.
            string buffer = text;
            string result = "";
            for (int x = 0; x < occuranceCount; x++)
            {
                result += SubstringTo(buffer, to, false);
                buffer = SubstringFrom(buffer, to);
            }
            return result;
        }
        public static string SubstringFrom(this string text, string startFrom, bool withoutIt = true)
        {
            // Null or empty text gives ''. An empty marker, or a marker that is not found, returns
            // the text unchanged. withoutIt drops the marker itself from the result.
            if (text.IsNullOrEmpty()) return "";
            if (startFrom.IsNullOrEmpty()) return text;
            int d = text.IndexOf(startFrom); //Indexof Gross-Kleinschreibung beachten
            if (!string.IsNullOrEmpty(startFrom) && d >= 0)
            {
                if (withoutIt)
                    return text.Substring(d + startFrom.Length);
                else
                    return text.Substring(d);
            }
            return text;
        }
        public static string SubstringBackwardFrom(this string text, string startFrom, bool withoutIt = true)
        {
            // Like SubstringFrom but cuts at the last match: ('a/b/c', '/') gives 'c'.
            if (text.IsNullOrEmpty()) return "";
            if (startFrom.IsNullOrEmpty()) return text;
            int d = text.LastIndexOf(startFrom); //Indexof Gross-Kleinschreibung beachten
            if (!string.IsNullOrEmpty(startFrom) && d >= 0)
            {
                if (withoutIt)
                    return text.Substring(d + startFrom.Length);
                else
                    return text.Substring(d);
            }
            return text;
        }
        public static string SubstringTo(this string text, string endOn, bool withoutIt = true)
        {
            // Keeps the part before the first match, or up to and including it when withoutIt is
            // false. For example, ('key=val', '=') gives 'key'.
            if (text.IsNullOrEmpty()) return "";
            if (endOn.IsNullOrEmpty()) return text;
            int d = text.IndexOf(endOn); //Gross-Kleinschreibung beachten
            if (!string.IsNullOrEmpty(endOn) && d >= 0)
            {
                if (withoutIt)
                    return text.Substring(0, d);
                else
                    return text.Substring(0, d + endOn.Length);
            }
            return text;
        }
        public static string SubstringBackwardTo(this string text, string endOn, bool withoutIt = true)
        {
            // Cuts at the last match: ('a/b/c', '/') gives 'a/b'.
            if (text.IsNullOrEmpty()) return "";
            if (endOn.IsNullOrEmpty()) return text;
            int d = text.LastIndexOf(endOn); //Gross-Kleinschreibung beachten
            if (!string.IsNullOrEmpty(endOn) && d >= 0)
            {
                if (withoutIt)
                    return text.Substring(0, d);
                else
                    return text.Substring(0, d + endOn.Length);
            }
            return text;
        }
        public static string SubstringSeparate(ref string text, int length)
        {
            if (text.IsNullOrEmpty()) return "";
            // Returns the first length chars, and text keeps what follows them. Throws when length
            // exceeds the text.
            string res = text.Substring(0, length);
            text = text.SubstringFrom(res);
            return res;
        }
        public static string SubstringSeparate(ref string text, int start, int length)
        {
            if (text.IsNullOrEmpty()) return "";
            // Text is cut after the first occurrence of the returned piece, which also drops
            // everything before it. For example, 'abcdef' with start 2 and length 2 returns 'cd'
            // and leaves 'ef'.
            string res = text.Substring(start, length);
            text = text.SubstringFrom(res);
            return res;
        }
        /// <summary>
        /// Schiebt zwischen first und last einen Füller ein
        /// </summary>
        /// <param name="text">text</param>
        /// <param name="findFirst">string to insert behind</param>
        /// <param name="insertThis">string to insert between findFirst and following char</param>
        public static string InsertInto(this string text, string findFirst, string insertThis)
        {
            // If findFirst is absent the text returns unchanged. Otherwise insertThis goes right
            // after its first occurrence, so ('ab', 'a', '-') gives 'a-b'.
            if (!text.IsNullOrEmpty() && !text.Contains(findFirst)) return text;
            string first = text.SubstringTo(findFirst, false);
            string last = text.SubstringFrom(findFirst);
            return first + insertThis + last; ;
        }
        public static DateTime IsoDateStringToDateTime(this string text)
        {
            if (text == null) return DateTime.MinValue;
            // T and Z become spaces, so the date and time parts are split by a space. TryParse
            // then reads the value under the current culture as given, with no UTC conversion.
            // Unparsable text gives MinValue.
            var to = text.Replace('T', ' ').Replace('Z', ' ');
            if (DateTime.TryParse(to, out DateTime res))
            {
                return res;
            }
            return DateTime.MinValue;
        }
        public static double IsoDateStringToDouble(this string text)
        {
            DateTime d = text.IsoDateStringToDateTime();
            // MinValue, the failure value, maps to 0. Otherwise the result is an OLE Automation
            // date, with whole days plus the time as a fraction.
            if (d == DateTime.MinValue)
                return 0;
            return d.ToOADate();
        }
        public static long IsoDateStringToLong(this string text)
        {
            DateTime d = text.IsoDateStringToDateTime();
            if (d == DateTime.MinValue)
                return 0;
            // ToFileTime counts 100-nanosecond ticks from the Windows file time epoch, treating
            // the value as local time and converting it to UTC.
            return d.ToFileTime();
        }
        public static string RemoveTimezone(string isodate)
        {
            if (isodate == null) return null;
            string to = "";
            // Cuts at the last '+' after position 0. Otherwise it cuts at the last '-' only when
            // that lies past index 10, so the dashes of a 'yyyy-MM-dd' part at 4 and 7 are kept.
            // For example, 'yyyy-MM-ddTHH:mm:ss-05:00' is cut before '-05:00'.
            int plusAt = isodate.LastIndexOf('+');
            int dashAt = isodate.LastIndexOf('-');
            if (plusAt > 0)
            {
                to = isodate.Substring(0, plusAt);
            }
            else if (dashAt > 0 && dashAt > 10)
            {
                to = isodate.Substring(0, dashAt);
            }
            else
            {
                to = isodate;
            }
            return to;
        }

        /// <summary>
        /// Convert text to double
        /// If it is a number returns the number
        /// if it is timestamp (ISO-Fromat) return the converted double 
        /// </summary>
        public static double AsDouble(this string text)
        {
            if (text == null) return 0;
            string to = text;
            // A leading sign survives this step: in '-5' the only '-' is at 0, so RemoveTimezone
            // returns it unchanged.
            if (to.Contains("+") || to.Contains("-"))
            {
                to = RemoveTimezone(text);
            }
            // Any capital T or Z sends the text to the date path, which yields 0 when it is not a
            // date.
            if (to.Contains("T") || to.Contains("Z"))
            {
                return IsoDateStringToDouble(to);
            }
            double d = 0;
            // Unparsable text leaves 0. Parsing uses the current culture's decimal separator.
            double.TryParse(to, out d);
            return d;
        }
        public static string RemoveCRLFTAB(this string text)
        {
            StringBuilder sb = new StringBuilder(text);
            sb.Replace("\n", "");
            sb.Replace("\r", "");
            sb.Replace("\t", "");
            return sb.ToString();
        }
        public static string ReplaceUmlaute(this string text)
        {
            StringBuilder sb = new StringBuilder(text);
            // Only lower-case umlauts and ß are replaced; capitals stay as they are.
            sb.Replace("ä", "ae");
            sb.Replace("ö", "oe");
            sb.Replace("ü", "ue");
            sb.Replace("ß", "ss");
            return sb.ToString();
        }
        public static string Reverse(this string text)
        {
            if (text == null) return null;
            char[] chars = text.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }
        public static byte[] AsBytes(this string text, Encoding enc)
        {
            if (text == null) return null;
            // A null encoding falls back to Encoding.Default, as Base64ToString does further down.
            if (enc == null) return Encoding.Default.GetBytes(text);
            return enc.GetBytes(text);
        }
        public static byte[] AsBytes1252(this string text)
        {
            // Code page 1252 is a single-byte code page, so each char gives one byte.
            return text.AsBytes(Encoding.GetEncoding(1252));
        }
        public static string AsBase64(this string text, Encoding enc)
        {
            return Convert.ToBase64String(text.AsBytes(enc));
        }
        public static byte[] Base64ToBytes(this string base64)
        {
            // Null, empty or malformed Base64 all give an empty array; the format error is
            // swallowed.
            byte[] result = new byte[0];
            if (!string.IsNullOrEmpty(base64))
            {
                try
                {
                    result = System.Convert.FromBase64String(base64);
                }
                catch
                {
                }

            }
            return result;
        }
        public static string Base64ToHexString(this string base64)
        {
            // BitConverter writes dash-separated upper-case pairs, so bytes 0x0A, 0xFF give
            // '0A-FF'. Invalid input gives ''.
            return BitConverter.ToString(Base64ToBytes(base64));
        }
        public static string Base64ToString(this string base64, Encoding enc)
        {
            if (base64 == null) return null;
            if (enc == null) return Encoding.Default.GetString(Base64ToBytes(base64));
            return enc.GetString(Base64ToBytes(base64));
        }
        public static string Base64ToString1252(this string base64)
        {
            return Encoding.GetEncoding(1252).GetString(Base64ToBytes(base64));
        }
        /// <summary>
        /// Corrects a base64 to Pem
        /// Base64 will be corrected to remove \n, row length set to 64, -----Keyword-----BEGIN-- and -----Keyword-----END--- added
        /// </summary>
        /// <param name="base64">base64 to correct</param>
        /// <param name="keyword">keywordInCaps for PEM begin, e.g. BEGIN CERTIFICATE or END CERTIFICATE</param>
        public static string AsPem(this string base64, string keyword = "CERTIFICATE")
        {
            if (base64 == null) return null;
            // Line feeds are removed, and the body is rewritten in lines of 64 chars between the
            // BEGIN and END markers, with keyword after each. For example, 100 chars give lines of
            // 64 and 36.
            string raw = base64.Replace("\n", "");
            int len = raw.Length;
            StringBuilder sb = new StringBuilder();
            sb.Append("-----BEGIN ");
            sb.Append(keyword);
            sb.Append("-----");
            for (int i = 0; i < len; i++)
            {
                // This also fires at i = 0, which puts the first body line below the BEGIN marker.
                if (i % 64 == 0)
                    sb.Append("\n");
                sb.Append(raw[i]);
            }
            sb.Append("\n-----END ");
            sb.Append(keyword);
            sb.Append("-----\n");
            return sb.ToString();
        }
        /// <summary>
        /// Gets the base64 from pem format
        /// </summary>
        public static string Base64FromPem(this string pemText)
        {
            if (string.IsNullOrEmpty(pemText)) return pemText;
            // Searching from index 1 skips the opening dashes. For '-----BEGIN
            // X-----\nAAA\n-----END X-----', the second '-----' is at 12, so b is 17 and e is the
            // start of the END marker. After line feeds are removed the result is 'AAA'.
            int b = pemText.IndexOf("-----", 1);
            b += 5;
            int e = pemText.IndexOf("-----", b);
            string result = "";
            if (b > 0 && e > 0 && b < e)
                result = pemText.Substring(b, e - b);
            result = result.Replace("\n", "");
            return result;
        }
        public static string ShowDialog(this string text, string title = "", bool closeOnEnter = false, bool password = false)
        {
            string result = "";
            // Blocks until the window closes. Controls[0] is the edit box in both modes, so the
            // user's edits come back as the result.
            using (Form form = CreateForm(text, title, closeOnEnter, password))
            {
                form.ShowDialog();
                result = form.Controls[0].Text;
            }
            return result;
        }
        public static void Show(this string text, string title = "", bool closeOnEnter = false)
        {
            // Non-modal, and the form is not disposed here.
            Form form = CreateForm(text, title, closeOnEnter);
            form.Show();
        }
        private static Form CreateForm(string text, string title, bool closeOnEnter = false, bool password = false)
        {
            Form form = new Form();
            form.StartPosition = FormStartPosition.CenterScreen;
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // Password mode uses a small masked TextBox and an OK button. The button is the accept
            // button and returns DialogResult.OK. That TextBox always closes on Return or Escape,
            // while the RichTextBox does so only when closeOnEnter is set.
            if (password)
            {
                form.Size = new System.Drawing.Size(200, 80);
            }
            else
            {
                form.Size = new System.Drawing.Size(640, 640);
            }
            form.Text = title;
            if (password)
            {
                TextBox t = new TextBox();
                t.Dock = DockStyle.Fill;
                t.UseSystemPasswordChar = true;
                t.KeyDown += new KeyEventHandler(RTB_KeyDown);
                // The Fill box is added before the Bottom button, so it stays at index 0 for
                // ShowDialog. Because later-added controls dock first, the button takes its strip
                // and the box fills the rest.
                form.Controls.Add(t);
                t.Text = text;
                Button b = new Button();
                b.Text = "OK";
                b.Dock = DockStyle.Bottom;
                b.DialogResult = DialogResult.OK;
                form.Controls.Add(b);
                form.AcceptButton = b;
            }
            else
            {
                RichTextBox rtb = new RichTextBox();
                rtb.Dock = DockStyle.Fill;
                if (closeOnEnter)
                {
                    rtb.KeyDown += new KeyEventHandler(RTB_KeyDown);
                }
                form.Controls.Add(rtb);
                rtb.Text = text;
            }
            form.TopMost = true;
            form.BringToFront();
            return form;
        }
        private static void RTB_KeyDown(object sender, KeyEventArgs e)
        {
            // The cast holds because CreateForm puts each box directly on the form. In a modal
            // dialog, Close ends ShowDialog.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                ((Form)((Control)sender).Parent).Close();
            }
        }
        /// <summary>
        /// Compute the distance between two strings.
        /// from http://stackoverflow.com/questions/6944056/c-sharp-compare-string-similarity
        /// </summary>
        public static int Similar(this string s, string t)
        {
            // Levenshtein edit distance: the number of single-char inserts, deletes and
            // substitutions needed to turn s into t. An empty side gives the other side's length.
            if (string.IsNullOrEmpty(s))
            {
                if (string.IsNullOrEmpty(t))
                    return 0;
                return t.Length;
            }

            if (string.IsNullOrEmpty(t))
            {
                return s.Length;
            }

            int n = s.Length;
            int m = t.Length;
            // d[i, j] holds the distance between the first i chars of s and the first j chars of
            // t.
            int[,] d = new int[n + 1, m + 1];

            // initialize the top and right of the table to 0, 1, 2, ...
            for (int i = 0; i <= n; d[i, 0] = i++) ;
            for (int j = 1; j <= m; d[0, j] = j++) ;

            for (int i = 1; i <= n; i++)
            {
                for (int j = 1; j <= m; j++)
                {
                    // Takes the cheapest of a delete, an insert, or a substitution, which is free
                    // when the chars match. For example, 'kitten' against 'sitting' ends at 3.
                    int cost = (t[j - 1] == s[i - 1]) ? 0 : 1;
                    int min1 = d[i - 1, j] + 1;
                    int min2 = d[i, j - 1] + 1;
                    int min3 = d[i - 1, j - 1] + cost;
                    d[i, j] = Math.Min(Math.Min(min1, min2), min3);
                }
            }
            return d[n, m];
        }
        public static bool IsValidUshort(this string input)
        {
            ushort test;
            // Accepts 0 to 65535. Null, signs below zero and non-numbers give false.
            return ushort.TryParse(input, out test);
        }
        public static bool IsValidInt32(this string input)
        {
            int test = 0;
            return Int32.TryParse(input, out test);
        }
        public static int AsInt32(this string input)
        {
            int test = 0;
            // Unparsable or out-of-range text gives 0, which looks the same as a real 0.
            Int32.TryParse(input, out test);
            return test;
        }
        /// <summary>
        /// Erstellt eine Liste mit dem Text, der zwischen musterAnfang und musterEnde gefunden wird
        /// </summary>
        public static List<string> ExtractList(this string text, string musterAnfang, string musterEnde)
        {
            // Collects each piece between a start pattern and the next end pattern. For example,
            // ('[a][b]', '[', ']') gives 'a' and 'b'. Stops at a start that has no end after it.
            List<string> res = new List<string>();
            if (text != null)
            {
                int start = -1;
                int idx = 0;
                while ((start = text.IndexOf(musterAnfang, idx)) != -1)
                {
                    start += musterAnfang.Length; // start hinter musterAnfang
                    idx = text.IndexOf(musterEnde, start);
                    if (idx == -1) break;
                    res.Add(text.Substring(start, idx - start));
                    // The next search resumes one char past where the end pattern begins.
                    idx++;// end behind musterEnde
                }
            }
            return res;
        }
        /// <summary>
        /// Text will be separated at char separator into List
        /// First sign behind the first endOfList will be used.
        /// startOfList
        /// endOfList
        /// separator
        /// true = addEmpty to the beginning of the list
        /// </summary>
        public static List<string> ExtractList(this string text, string startOfList, string endOfList, char separator, bool addEmpty = true)
        {
            // Takes the text between the first startOfList and the next endOfList, then splits it
            // at separator. For example, ('x(a,b)', '(', ')', ',') gives '', 'a', 'b', where the
            // leading '' comes from addEmpty. If either marker is missing, only that optional
            // empty entry is returned.
            List<string> r = new List<string>();
            if (text != null)
            {
                if (addEmpty)
                    r.Add("");
                int ss_index = text.IndexOf(startOfList);
                if (ss_index >= 0)
                {
                    string sso = text.Substring(ss_index + startOfList.Length);
                    int ss_end_index = sso.IndexOf(endOfList);
                    if (ss_end_index >= 0)
                    {
                        sso = sso.Substring(0, ss_end_index);
                        foreach (var o in sso.Split(separator))
                        {
                            r.Add(o);
                        }
                    }
                }
            }
            return r;
        }
        /// <summary>
        /// Variablenstring wird in eine Dictionary zerlegt
        /// </summary>
        public static Dictionary<string, string> ToDictionary(this string text)
        {
            // Runs two passes. The first splits each '{' segment on commas and spaces, and the
            // second splits the whole text on commas only. Keys that are already present keep
            // their first value, so the second pass only adds keys the first one did not produce.
            Dictionary<string, string> res = new Dictionary<string, string>();
            if (text != null)
            {
                string[] splitFind = text.Split('{');
                foreach (string sName in splitFind)
                {
                    string[] splitWords = sName.Split(',', ' ');
                    AppendToDictionary(splitWords, res);
                }
                string[] splitOthers = text.Split(',');
                AppendToDictionary(splitOthers, res);
            }
            return res;
        }
        private static void AppendToDictionary(string[] split, Dictionary<string, string> dic)
        {
            // Each piece is split at '='; even-indexed parts are keys, each paired with the part
            // after it. Brackets become spaces, and only the text after the last space is kept as
            // the key. So 'f(x=1, y=2)' gives x=1 and y=2, and 'a=b=c' gives a=b and c=''.
            foreach (string spl in split)
            {
                string[] work = spl.Split('=');
                int count = 0;
                if (work.Length > 1)
                {
                    foreach (string wk in work)
                    {
                        if (count % 2 == 0)
                        {
                            string key = wk.Replace('(', ' ').Replace(')', ' ').Replace('}', ' ').Replace('{', ' ');
                            int i = key.LastIndexOf(' ');
                            if (i > 0)
                            {
                                key = key.Substring(i);
                            }
                            key = key.Trim();
                            if (!dic.ContainsKey(key))
                            {
                                string value = work.Length > (count + 1) ? work[count + 1] : "";
                                value = value.Replace('(', ' ').Replace(')', ' ').Replace('}', ' ').Replace('{', ' ');
                                dic.Add(key, value.Trim());
                            }
                        }
                        count++;
                    }
                }
            }
        }
        /// <summary>
        /// Deflate string content
        /// </summary>
        public static string DeflateGzip(this string text)
        {
            // The text's 1252 bytes are gzip-compressed, and the compressed bytes are turned back
            // into a string through AsString1252. InflateGzip reverses these steps.
            byte[] compressedBytes;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Compress);
                byte[] textBytes = text.AsBytes1252();
                gZipStream.Write(textBytes, 0, textBytes.Length);
                gZipStream.Flush();
                // Closing the GZipStream writes the final block and the gzip trailer, so ToArray
                // must come after it.
                gZipStream.Close();
                compressedBytes = memoryStream.ToArray();
                memoryStream.Close();
            }
            return compressedBytes.AsString1252();
        }
        /// <summary>
        /// Inflate string content
        /// </summary>
        public static string InflateGzip(this string text)
        {
            byte[] uncompressedBytes;
            using (MemoryStream memoryStream = new MemoryStream(text.AsBytes1252()))
            {
                GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress);
                using (MemoryStream outStream = new MemoryStream())
                {
                    byte[] buffer = new byte[1024];
                    int bytesRead;
                    do
                    {
                        // Reads in 1024-byte blocks until Read returns 0; the zero-length write on
                        // the last pass adds nothing.
                        bytesRead = gZipStream.Read(buffer, 0, buffer.Length);
                        outStream.Write(buffer, 0, bytesRead);
                    } while (bytesRead != 0);
                    outStream.Flush();
                    gZipStream.Close();
                    uncompressedBytes = outStream.ToArray();
                    outStream.Close();
                }
                memoryStream.Close();
            }
            return uncompressedBytes.AsString1252();
        }
        /// <summary>
        /// Remove all chars out of minChar - maxChar
        /// send a list of chars to preserve
        /// </summary>
        public static string RemoveCharsFromTo(this string text, char minChar, char maxChar, List<char> lToSkip)
        {
            // Keeps only chars within minChar..maxChar inclusive. Chars listed in lToSkip are
            // dropped even when they fall inside that range. For example, ('a1b2', '0', '9',
            // ['2']) gives '1'.
            if (text == null) return null;
            if (lToSkip == null) lToSkip = new List<char>();
            int len = text.Length;
            StringBuilder res = new StringBuilder();
            for (int index = 0; index < len; index++)
            {
                // skip, if excluded
                if (lToSkip.Contains(text[index]))
                { continue; }
                // append, if in range
                if (text[index] >= minChar && text[index] <= maxChar)
                {
                    res.Append(text[index]);
                }
            }
            return res.ToString();
        }
        public static Color AsColor(this string color)
        {
            // Reads 'R|G|B' as written by AsString(Color), ignoring extra parts. Fewer than three
            // parts give black. Non-numbers or values outside 0..255 throw.
            if (color == null) return Color.Black;
            string[] val = color.Split('|');
            if (val.Length >= 3)
            {
                string r, g, b;
                r = val[0];
                g = val[1];
                b = val[2];
                int rn = int.Parse(r);
                int gn = int.Parse(g);
                int bn = int.Parse(b);
                return Color.FromArgb(rn, gn, bn);
            }
            return Color.Black;
        }
        public static string AsString(this Color color)
        {
            // Alpha is not written, so reading it back with AsColor gives an opaque colour.
            string r = color.R.ToString();
            string g = color.G.ToString();
            string b = color.B.ToString();
            return r + "|" + g + "|" + b;
        }
        public static Font ToFont(this string font)
        {
            if (font == null) return null;
            string[] val = font.Split('|');
            // Reads 'name|size|style' as written by AsString(Font), with the size parsed under the
            // current culture. Only single style names are recognised. Anything else, including a
            // combined 'Bold, Italic' from AsString, becomes Bold.
            if (val.Length >= 3)
            {
                string name, size, showstyle;
                name = val[0];
                size = val[1];
                showstyle = val[2];
                float fontsize = float.Parse(size);
                FontStyle fontStyle;
                if (showstyle == "Bold")
                {
                    fontStyle = FontStyle.Bold;
                }
                else if (showstyle == "Italic")
                {
                    fontStyle = FontStyle.Italic;
                }
                else if (showstyle == "Regular")
                {
                    fontStyle = FontStyle.Regular;
                }
                else if (showstyle == "Strikeout")
                {
                    fontStyle = FontStyle.Strikeout;
                }
                else if (showstyle == "Underline")
                {
                    fontStyle = FontStyle.Underline;
                }
                else
                {
                    fontStyle = FontStyle.Bold;
                }
                return new Font(name, fontsize, fontStyle);
            }
            return null;
        }
        public static string AsString(this Font font)
        {
            if (font == null) return null;
            string name = font.Name;
            string size = font.Size.ToString();
            string showstyle = font.Style.ToString();
            return name + "|" + size + "|" + showstyle;
        }
        public static bool AsBool(this string s)
        {
            bool res = false;
            // Only 'true' or 'false' in any case, with surrounding spaces allowed, parse; anything
            // else gives false.
            bool.TryParse(s, out res);
            return res;
        }
        public static long AsLong(this string s)
        {
            long res = 0;
            long.TryParse(s, out res);
            return res;
        }
        public static int AsInt(this string s)
        {
            int res = 0;
            int.TryParse(s, out res);
            return res;
        }
        public static uint AsUInt32(this string s)
        {
            uint res;
            // TryParse leaves 0 on failure, so negatives and bad text give 0.
            uint.TryParse(s, out res);
            return res;
        }
        public static List<string> CSVStringToList(this string s, bool skipEmpty = true, bool uniqueOnly = true)
        {
            var res = new List<string>();
            if (!string.IsNullOrEmpty(s))
            {
                // Splits on ';' with no quoting. With the defaults, 'a;;b;a' gives 'a', 'b'; with
                // both flags false it gives 'a', '', 'b', 'a'.
                string[] splitfilter = s.Split(';');
                foreach (var u in splitfilter)
                {
                    if (skipEmpty && string.IsNullOrEmpty(u)) continue;
                    if (!uniqueOnly || (uniqueOnly && !res.Contains(u)))
                        res.Add(u);
                }
            }
            return res;
        }
        /// <summary>
        /// Converts a Hexstring to binary
        /// Examole: 
        /// From 8F1571F9 to 10001111000101011111000111111001
        /// </summary>
        /// <param name="s">Hexstring to convert</param>
        /// <returns>binary</returns>
        public static string HexStringToBinary(this string s)
        {
            // Each hex digit becomes four bits padded on the left, so '3' gives '0011'. A non-hex
            // char throws.
            return string.Join(string.Empty, s.Select(ch => Convert.ToString(Convert.ToInt32(ch.ToString(), 16), 2).PadLeft(4, '0')));// 4 == hex * 16 2^4
        }

        public static List<string> AsList(this string s, string separator)
        {
            // Keeps empty entries. The next overload drops them by default and passes each part
            // through action.
            return s.Split(new string[] { separator }, System.StringSplitOptions.None).AsEnumerable().ToList();
        }

        public static List<string> AsList(this string s, string separator, Func<string, string> action,
          System.StringSplitOptions options = StringSplitOptions.RemoveEmptyEntries)
        {
          return s.Split(new string[] { separator }, options).AsEnumerable().Select(x => action(x)).ToList();
        }

        public static string[] SplitNo(this string s, string splitter)
        {
            // Splits on the whole splitter string and keeps empty entries.
            return s.Split(new string[] { splitter }, StringSplitOptions.None);
        }
        public static string HtmlEncode(this string s)
        {
            // Any exception from the XmlIO calls is swallowed, and the input comes back unchanged;
            // HtmlDecode does the same.
            try { return XmlIO.HtmlEncode(XmlIO.GetXmlDocumentFromString(s)); }
            catch { }
            return s;
        }
        public static string HtmlDecode(this string s)
        {
            try { return XmlIO.HtmlDecode(XmlIO.GetXmlDocumentFromString(s)); }
            catch { }
            return s;
        }
        public static string Separate(this string s, string separator, int leftLength = -1)
        {
            if (s.IsNullOrEmpty()) return s;
            // A negative leftLength splits at the integer middle, and one past the end is clamped.
            // For example, ('abcd', '-') gives 'ab-cd'.
            leftLength = leftLength < 0 ? s.Length / 2 : leftLength > s.Length ? s.Length : leftLength;
            return s.Substring(0, leftLength) + separator + s.Substring(leftLength);
        }

        /// <summary>
        /// Takes the leftmost max len from string
        /// </summary>
        /// <param name="s">string to be cut</param>
        /// <param name="len">max amount of chars to be cut from the left</param>
        /// <returns>cut string</returns>
        public static string First(this string s, int len)
        {
            // Returns at most len chars. Null or empty comes back as is, and a negative len
            // throws.
            if (!s.IsNullOrEmpty()) return s.Substring(0, len > s.Length ? s.Length : len);
            return s;
        }
    }

}
