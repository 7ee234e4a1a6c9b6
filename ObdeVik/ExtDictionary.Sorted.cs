/*
 * Null-tolerant helpers for SortedDictionary: add, set, increment and lookup, adds that rename a
 * key to avoid a collision, string joining, and clearing-copy or merge from another dictionary.
 * Most methods return silently when the target dictionary is null instead of throwing. Because a
 * SortedDictionary enumerates in key order, the joined strings and the first-match lookups follow
 * the sorted order of the keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ObdeVik
{
    /// <summary>
    /// Static class to provide extensions of funtionality for standard generic collections.
    /// </summary>
    public static partial class ExtDictionary
    {
        #region==↧ Adding Items in SortedDictionary Collections ↧== 
        /// <summary>
        /// Arrays of unequal length add nothing; a key already present makes Add throw, leaving the
        /// pairs before it in place.
        /// </summary>
        public static void AddRange<T1, T2>(this SortedDictionary<T1, T2> dic, T1[] keys, T2[] values)
        {
            if ((dic == null) || keys.Length != values.Length) return; // <---
            for (int i = 0; i < keys.Length; i++) dic.Add(keys[i], values[i]);
        }
        /// <summary>
        /// Inkrementt der den Wert eines Eintrages (oder legt einen neuen Wert an)
        /// Nützlich f.Wortzählen 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        /// <param name="increment"></param>
        public static void IncValue<T1>(this SortedDictionary<T1, int> dic, T1 key, int increment)
        {
            if (dic == null)
                return; // <---
            // A missing key starts at the increment itself; counting words with increment 1 gives
            // "a" → 1 on the first call and 2 on the second.
            if (!dic.ContainsKey(key)) { dic.Add(key, increment); return; } // <---
            dic[key] += increment;
        }
        public static void SetValue<T1, T2>(this SortedDictionary<T1, T2> dic, T1 key, T2 value)
        {
            if (dic == null)
                return; // <---
            if (!dic.ContainsKey(key)) { dic.Add(key, value); return; } // <---
            dic[key] = value;
        }
        public static T2 GetValue<T1, T2>(this SortedDictionary<T1, T2> dic, T1 key)
        {
            // The null-key check keeps ContainsKey from throwing; a missing key returns
            // default(T2), which cannot be told apart from a stored default value.
            if ((dic != null) && key != null && dic.ContainsKey(key))  // <---
                return dic[key];
            return default(T2);
        }
        public static string GetByEnumValue(this SortedDictionary<string, string> dic, object o)
        {
            // Looks up by the enum member's name, so Color.Red reads key "Red"; Enum.GetName
            // throws when o is not an enum, and a value with no defined name gives a null key and
            // therefore a null result rather than "".
            if ((dic != null) && (o != null))  // <---
                return GetValue(dic, Enum.GetName(o.GetType(), o));
            return "";
        }
        public static T1 KeyByValue<T1, T2>(this SortedDictionary<T1, T2> dic, T2 value)
        {
            if (!dic.IsNullOrEmpty()) {
                foreach (var item in dic) {
                    // Values are compared by their ToString text and the first matching key in
                    // sorted order is returned; no match gives default(T1).
                    if (item.Value.ToString() == value.ToString()) return item.Key;
                }
            }
            return default(T1);
        }
        public static T GetValueIgnoreCase<T>(this SortedDictionary<string, T> dic, string key)
        {
            if (dic == null) return default(T);
            // Linear scan over the sorted keys; the first key equal to key under invariant-culture
            // case-insensitive comparison wins.
            foreach (string p in dic.Keys) {
                if (p.Equals(key, StringComparison.InvariantCultureIgnoreCase))
                    return dic[p];
            }
            return default(T);
        }
        /// <summary>
        /// Fügt ein KVP hinzu, ohne Duplikate zu erzeugen
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddSkipDuplicate<T1, T2>(this SortedDictionary<T1, T2> dic, T1 key, T2 value)
        {
            if (dic == null)
                return; // <---
            // When the key exists, the stored value is kept and the new one is discarded.
            if (!dic.ContainsKey(key)) dic.Add(key, value);
        }
        /// <summary>
        /// Fügt ein KVP hinzu, noch falls der Key bereits vorhanden ist, wird ZahlStr angehängt
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddLabeled<T>(this SortedDictionary<string, T> dic, string key, T value)
        {
            if (dic == null)
                return; // <---
            if (!dic.ContainsKey(key)) { dic.Add(key, value); return; }
            // The suffix is the current entry count: with 3 entries including "x", adding "x"
            // again stores "x3"; if "x3" is also taken, Add throws.
            dic.Add(key + dic.Count.ToString(), value);
        }
        /// <summary>
        /// Fügt ein KVP hinzu, falls der Key bereits vorhanden ist, wird eine Zahl vorangestellt
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddLabeledPrepend<T>(this SortedDictionary<string, T> dic, string key, T value, string optionalOffsetString = "")
        {
            if (dic == null)
                return; // <---
            string newKey = key;
            // Numbering starts at 2 and rises until a free key is found: "k" taken gives "2k" (or
            // "2_k" with offset "_"), then "3k", and so on.
            if (dic.ContainsKey(key)) {
                int iter = 1;
                do {
                    iter++;
                    newKey = iter.ToString() + optionalOffsetString + key;
                } while (dic.ContainsKey(newKey));
            }
            dic.Add(newKey, value);
        }
        #endregion Adding
       
        #region==↧ Other operations ↧==

        /// <summary>
        /// pairator goes between key and value, and separator only between pairs because count
        /// tracks the pairs still to come; {a:1, b:2} with "=" and "," gives "a=1,b=2".
        /// </summary>
        public static string AsString<T1, T2>(this SortedDictionary<T1, T2> dic, string pairator = "", string separator = "")
        {
            StringBuilder sb = new StringBuilder();
            if ((dic != null) && dic.Count > 0)   {
                int count = dic.Count;
                foreach (KeyValuePair<T1, T2> kvp in dic) {
                    count--;
                    sb.Append(kvp.Key.ToString());
                    sb.Append(pairator);
                    sb.Append(kvp.Value.ToString());
                    if (count > 0) sb.Append(separator);
                }
            }
            return sb.ToString();
        }
        public static void FromDictionary<T1, T2>(this SortedDictionary<T1, T2> dic, Dictionary<T1, T2> dicFrom)
        {
            if (dic == null) return;  // <---
            // The target is cleared first, so a null source leaves it empty; values are added as
            // they are, so reference-type values are shared with the source.
            dic.Clear();
            if (dicFrom != null) {
                foreach (T1 Key in dicFrom.Keys) dic.Add(Key, dicFrom[Key]);
            }
        }

        public static void CopyFromDictionary<T1, T2>(this SortedDictionary<T1, T2> dic, SortedDictionary<T1, T2> dicFrom)
        {
            if (dic == null) return;  // <---
            // Clears the target before copying, even when dicFrom is null; each key and value is
            // passed through ObjectExtensions.DeepCopy before being added.
            dic.Clear();
            if (dicFrom != null) {
                foreach (T1 Key in dicFrom.Keys) {
                    T1 key = ObjectExtensions.DeepCopy(Key);
                    T2 val = ObjectExtensions.DeepCopy(dicFrom[Key]);
                    dic.Add(key, val);
                }
            }
        }
        public static void Merge<T1, T2>(this SortedDictionary<T1, T2> dic, Dictionary<T1, T2> dic2)
        {
            if (dic == null || dic2 == null) return;  // <---
            foreach (T1 key in dic2.Keys) {
                // Keys already in dic keep dic's value; only keys new to dic are taken from dic2.
                if (!dic.ContainsKey(key)) dic.Add(key, dic2[key]);
            }
        }
        /// <summary>
        /// Liefert alle nur Values von einem Dictionar in einen String zusammengebaut
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static string ValuesToString<T1, T2>(this SortedDictionary<T1, T2> dic)
        {
            var s = new StringBuilder();
            if (!dic.IsNullOrEmpty()) {
                foreach (KeyValuePair<T1, T2> kvp in dic) {
                    // Values are concatenated in key order with no separator; {a:"x", b:"y"} gives
                    // "xy".
                    s.Append(kvp.Value.ToString());
                }
            }
            return s.ToString();
        }
        #endregion Other
    }
}
