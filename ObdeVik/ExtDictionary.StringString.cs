/*
 * String-to-string dictionary helpers: reading int, bool and file-time date values from string
 * entries, filling from or writing to delimited strings, and CSV text output. FromParameterString
 * and ToParameterString use the same control characters, \x02 between pairs and \x03 between key
 * and value, so a string written by one can be read back by the other. The ToCSV methods read each
 * value through the generic GetValue extensions of ExtDictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;

namespace ObdeVik
{
    /// <summary>
    /// Static class to provide extensions of funtionality for standard generic collections.
    /// </summary>
    public static partial class ExtDictionary
    {
        #region==↧ StringString specific string functions ↧== 
        /// <summary>
        /// Gibt zu einem partialkey den Value des ersten Keys mit diesem Keyteil aus.
        /// </summary>
        /// <returns></returns>
        public static string GetValueByPartialKey(this Dictionary<string, string> dic, string partialKey)
        {
            if (dic != null && dic.Count > 0) {
                foreach (string key in dic.Keys) {
                    // partialKey is matched as a substring, and the first key in enumeration order
                    // that contains it supplies the value; no match returns "".
                    if (key.Contains(partialKey)) {
                        // Daten steehn auch nur im Value
                        return dic[key];
                    }
                }
            }
            return "";
        }
        public static int GetIntValue(this Dictionary<string, string> dic, string key)
        {
            var val = 0;
            if (dic != null && dic.ContainsKey(key)) {
                // Splitten weil es auch einen Anhang geben kann (Z.B. 24 GB)
                foreach (string part in dic[key].Split(new char[] { ' ' })) {
                    if (Int32.TryParse(part, out val)) break;
                }
            }
            return val;
        }
        public static bool GetBoolValue(this Dictionary<string, string> dic, string key)
        {
            var val = false;
            if (dic != null && dic.ContainsKey(key)) {
                // Only "true" or "false" in any letter case parse; anything else leaves false.
                Boolean.TryParse(dic[key], out val);
            }
            return val;
        }
        public static DateTime GetDateTimeValue(this Dictionary<string, string> dic, string key)
        {
            DateTime dt = DateTime.MinValue;
            if (dic != null && dic.ContainsKey(key)) {
                string strval = dic[key];
                Int64 filetime;
                // The number is read as a Windows file time (100-ns intervals since 1601 UTC) and
                // converted to local time; non-numeric text gives DateTime.MinValue, and a
                // negative or too large number makes FromFileTime throw.
                if (Int64.TryParse(strval, out filetime)) {
                    dt = DateTime.FromFileTime(filetime);
                }
            }
            return dt;
        }
        public static bool HasValues(this Dictionary<string, string> dic)
        {
            if (dic == null || dic.Count == 0) return false;
            var hasvalue = false;
            // Namen scannen
            foreach (string key in dic.Keys) {
                // True as soon as one value is neither null nor empty; stops at the first such
                // value.
                if (!string.IsNullOrEmpty(dic[key])) {
                    hasvalue = true;
                    break; // <---
                }
            }
            return hasvalue;
        }


        /// <summary>
        /// Schema: Split(';') -> Split('|') -> Key ; Value
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="input"></param>
        /// <param name="separatorKeyPair"></param>
        /// <param name="separatorKeyValue"></param>
        /// <returns></returns>
        public static bool FromSplitString(this Dictionary<string, string> dic, string input, char separatorKeyPair = ';', char separatorKeyValue = '|')
        {
            if (dic == null) dic = new Dictionary<string, string>();
            else dic.Clear();
            if (!String.IsNullOrEmpty(input)) {
                // Pieces that do not split into exactly one key and one value are skipped, and a
                // repeated key makes Add throw.
                string[] splits = input.Split(new char[] { separatorKeyPair });
                foreach (string pair in splits) {
                    string[] kv = pair.Split(new char[] { separatorKeyValue });
                    if (kv.Length == 2)
                        dic.Add(kv[0], kv[1]);
                }
                // The result says whether the input held more than one piece, not how many pairs
                // were added: "a|1;b|2" fills two entries and returns true, "a|1" fills one and
                // returns false.
                return splits.Length > 1; // <---
            }
            return false;
        }
        public static void AddToFileDictionary(this Dictionary<string, string> dic, string fileName)
        {
            if (dic != null)
                dic.Add(System.IO.Path.Combine(Application.StartupPath, fileName), FileIO.PATH_STORE + fileName);
        }


        public static Dictionary<string, string> FromParameterString(this Dictionary<string, string> dic, string parString)
        {
            // On a null dictionary or empty input a new empty dictionary is returned and dic is
            // not touched; otherwise dic is cleared, refilled and returned.
            if ((dic == null) || parString.IsNullOrEmpty())  // <---
                return new Dictionary<string, string>();
            dic.Clear();
            string[] p = parString.Split(new char[] { '\x02' });
            foreach (string kvpc in p) {
                string[] kvpa = kvpc.Split(new char[] { '\x03' });
                if (kvpa.Length == 2) {
                    string key = kvpa[0];
                    string val = kvpa[1];
                    // For a repeated key the first occurrence is kept.
                    if (!dic.ContainsKey(key)) dic.Add(key, val);
                }
            }
            return dic;
        }
        public static string ToParameterString(this Dictionary<string, string> dic)
        {
            if (dic.IsNullOrEmpty())
                return "";
            var p = "";
            foreach (string key in dic.Keys) {
                var val = dic[key];
                // Every pair, including the last, ends with \x02, so {a:"1"} becomes "a\x031\x02";
                // keys and values must not contain \x02 or \x03 to be read back as written.
                p += key + '\x03' + val;
                p += '\x02';
            }
            return p;
        }
        public static void PrefillFromEnum(this Dictionary<string, string> dic, Type enumType)
        {
            if (dic == null) return;  // <---
            dic.Clear();
            foreach (string d in Enum.GetNames(enumType)) {
                // Each enum member name becomes a key with an empty value.
                dic.Add(d, "");
            }
        }

        // CSV Stringbuilding
        public static string ToCSV(this Dictionary<string, string> dic)
        {
            if (dic == null) return null; // <---
            var csv = new StringBuilder();
            // One "key;value" line per entry ending in \n, with no quoting of semicolons inside
            // keys or values.
            foreach (string r in dic.Keys) csv.Append(r + ";" + dic.GetValue(r) + "\n");
            return csv.ToString();
        }
        public static string ToCSV(this SortedDictionary<string, string> dic)
        {
            if (dic == null) return null; // <---
            var csv = new StringBuilder();
            foreach (string r in dic.Keys) csv.Append(r + ";" + dic.GetValue(r) + "\n");
            return csv.ToString();
        }
        #endregion StringString specific
    }
}
