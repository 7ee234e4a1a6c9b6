/*
 * Helpers for string lists: a subset test, joining with a separator, conversion to ints or to
 * key/value pairs, and a formatting pipeline. Format chains FormatRemove, FormatSeparate and
 * FormatString; each stage returns the input list itself when its parameter is empty, and a new
 * list otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ObdeVik
{
    /// <summary>
    /// Static class to provide extensions of funtionality for standard generic lists.
    /// </summary>
    public static class ExtList
    {
        #region==↧ Restricing List appliances ↧==  
        public static bool IsPartOf(this List<string> lpart, List<string> l)
        {
            // Two nulls count as a match; an empty lpart matches any non-null list, and repeated
            // items in lpart need only one occurrence in l.
            if (lpart == null && l == null) return true;
            if (lpart == null || l == null) return false;
            bool isMatch = true;
            foreach (string part in lpart) {
                if (!l.Contains(part)) isMatch = false;
            }
            return isMatch;
        }  
        #endregion Restricting

        #region==↧ Other operations ↧==
        /// <summary>
        /// The separator only goes between items because count tracks the items still to come, so
        /// [1,2,3] with "," gives "1,2,3".
        /// </summary>
        public static string AsString<T>(this List<T> l, string separator = "")
        {
            var sb = new StringBuilder();
            if (l != null && l.Count > 0) {
                int count = l.Count;
                foreach (T item in l) {
                    count--;
                    sb.Append(item.ToString());
                    if (count > 0) sb.Append(separator);
                }
            }
            return sb.ToString();
        }
        public static List<int> AsIList(this List<string> l)
        {
            List<int> result = new List<int>();
            foreach (string s in l) {
                result.Add(s.AsInt());
            }
            return result;
        }

        /// <summary>
        /// Strings in Key/Value-pare (k=v) umwandeln
        /// </summary>
        /// <param name="l"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static Dictionary<string,string> AsDictionary(this List<string> l, string separator="=")
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (string s in l) {
                string key = s.SubstringTo(separator);
                string val = s.SubstringFrom(separator);
                // Each string is split at separator into a key and a value; when a key repeats,
                // the first value is kept.
                if(!result.ContainsKey(key)) result.Add(key, val);
            }
            return result;
        }    
        
        public static List<string> Format(this List<string> l, string[] lremove, string separator = null, string format = null)
        {
            // Removal runs first, then separation, then the format string; with format "[{0}]"
            // each resulting item is wrapped in brackets.
            return l.FormatRemove(lremove).FormatSeparate(separator).FormatString(format);
        }
        public static List<string> FormatRemove(this List<string> l, string[] lremove)
        {
            List<string> nl = new List<string>();
            if (!lremove.IsNullOrEmpty()) {
                string ns;
                foreach (string s in l) {
                    ns = s;
                    foreach (string srm in lremove) {
                        ns = ns.Replace(srm, "");
                    }
                    nl.Add(ns);
                }
            } else {
                // Without removal strings the same list instance is returned, so later changes to
                // the result also change l.
                nl = l;
            }
            return nl;
        }

        public static List<string> FormatSeparate(this List<string> l, string separator)
        {
            List<string> nl = new List<string>();
            if (!String.IsNullOrEmpty(separator)) {
                foreach (string s in l) {
                    nl.Add(s.Separate(separator,-1));
                }
            } else {
                nl = l;
            }
            return nl;
        }

        public static List<string> FormatString(this List<string> l, string format)
        {
            List<string> nl = new List<string>();
            if (!String.IsNullOrEmpty(format)) {
                foreach (string s in l) {
                    // Each item is passed as argument {0}; a format that refers to {1} or higher
                    // makes String.Format throw.
                    nl.Add(String.Format(format, s));
                }
            } else {
                nl = l;
            }
            return nl;
        }
        #endregion Other

    }
}
