/*
 * Dictionary counterparts of the SortedDictionary helpers, plus Sort and ToFlatDictionary. Most
 * methods return silently when the target is null instead of throwing. The generic GetValue here
 * is the lookup that ExtDataTable uses to build rows by column name, and ToFlatDictionary relies
 * on AddLabeledPrepend so that inner keys that collide are all kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace ObdeVik
{
    /// <summary>
    /// Static class to provide extensions of funtionality for standard generic collections.
    /// </summary>
    public static partial class ExtDictionary
    {
        #region==↧ Adding Items in Dictionary Collections ↧== 
        public static void AddRange<T1, T2>(this Dictionary<T1, T2> dic, T1[] keys, T2[] values)
        {
            // Arrays of unequal length add nothing; a key already present makes Add throw, leaving
            // the earlier pairs added.
            if ((dic == null) || keys.Length != values.Length) return; // <---
            for (int i = 0; i < keys.Length; i++) dic.Add(keys[i], values[i]);
        }
        public static Dictionary<string, T1> Sort<T1>(this Dictionary<string, T1> dic)
        {
            if (dic == null) return null; // <---
            // Sorts by rebuilding: entries go into a SortedDictionary using the default string
            // comparer, dic is cleared and refilled in that order, and the same instance is
            // returned; the Dictionary type itself does not promise to enumerate in insertion
            // order.
            var v = new SortedDictionary<string, T1>();
            foreach (string k in dic.Keys) v.Add(k, dic[k]);
            dic.Clear();
            foreach (string k in v.Keys) dic.Add(k, v[k]);
            return dic;
        }
        /// <summary>
        /// Inkrementt der den Wert eines Eintrages (oder legt einen neuen Wert an)
        /// Nützlich f.Wortzählen 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        /// <param name="increment"></param>
        public static void IncValue<T1>(this Dictionary<T1, int> dic, T1 key, int increment)
        {
            if (dic == null)
                return; // <---
            // A missing key starts at the increment itself; word counting with increment 1 gives 1
            // on the first call and 2 on the second.
            if (!dic.ContainsKey(key)) { dic.Add(key, increment); return; } // <---
            dic[key] += increment;
        }
        public static void SetValue<T1, T2>(this Dictionary<T1, T2> dic, T1 key, T2 value)
        {
            if (dic == null)
                return; // <---
            if (!dic.ContainsKey(key)) { dic.Add(key, value); return; } // <---
            dic[key] = value;
        }
        public static T2 GetValue<T1, T2>(this Dictionary<T1, T2> dic, T1 key)
        {
            // The null-key check keeps ContainsKey from throwing; a missing key returns
            // default(T2), the same as a stored default.
            if ((dic != null) && key != null && dic.ContainsKey(key))  // <---
                return dic[key];
            return default(T2);
        }
        public static string GetByEnumValue(this Dictionary<string, string> dic, object o)
        {
            // Looks up the enum member's name, so Color.Red reads key "Red"; a non-enum o makes
            // Enum.GetName throw, and an undefined value yields a null result rather than "".
            if ((dic != null) && (o != null))  // <---
                return dic.GetValue(Enum.GetName(o.GetType(), o));
            return "";
        }
        public static T1 KeyByValue<T1, T2>(this Dictionary<T1, T2> dic, T2 value)
        {
            if (!dic.IsNullOrEmpty()) {
                foreach (var item in dic) {
                    // Values are compared by their ToString text; the first match in enumeration
                    // order is returned, and no match gives default(T1).
                    if (item.Value.ToString() == value.ToString()) return item.Key; 
                }
            }
            return default(T1);
        }
        public static T GetValueIgnoreCase<T>(this Dictionary<string, T> dic, string key)
        {
            if (dic == null) return default(T);
            // Linear scan; the first key equal to key under invariant-culture case-insensitive
            // comparison supplies the value.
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
        public static void AddSkipDuplicate<T1, T2>(this Dictionary<T1, T2> dic, T1 key, T2 value)
        {
            if (dic == null)
                return; // <---
            // An existing key keeps its stored value.
            if (!dic.ContainsKey(key)) dic.Add(key, value); 
        }
        /// <summary>
        /// Fügt ein KVP hinzu, noch falls der Key bereits vorhanden ist, wird ZahlStr angehängt
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddLabeled<T>(this Dictionary<string, T> dic, string key, T value)
        {
            if (dic == null)
                return; // <---
            if (!dic.ContainsKey(key)) { dic.Add(key, value); return; }
            // The suffix is the current count: with 3 entries including "x", a second "x" is
            // stored as "x3"; if that is taken too, Add throws.
            dic.Add(key + dic.Count.ToString(), value);
        }
        /// <summary>
        /// Fügt ein KVP hinzu, falls der Key bereits vorhanden ist, wird eine Zahl vorangestellt
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddLabeledPrepend<T>(this Dictionary<string, T> dic, string key, T value, string optionalOffsetString = "")
        {
            if (dic == null)
                return; // <---
            string newKey = key;
            // iter is raised before the first rename, so the first alternative key is "2" +
            // optionalOffsetString + key, then "3…", until a free key is found.
            int iter = 1;
            while (dic.ContainsKey(newKey)) {
                iter++;
                newKey = iter.ToString() + optionalOffsetString + key;
            }
            dic.Add(newKey, value);
        }
        #endregion Adding

        #region==↧ Other operations ↧==
        /// <summary>
        /// pairator sits between key and value, separator only between pairs; count stops a
        /// trailing separator, so {a:1, b:2} with "=" and "," gives "a=1,b=2".
        /// </summary>
        public static string AsString<T1, T2>(this Dictionary<T1, T2> dic, string pairator = "", string separator = "")
        {
            StringBuilder sb = new StringBuilder();
            if ((dic != null) && dic.Count > 0) {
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
        public static void FromDictionary<T1, T2>(this Dictionary<T1, T2> dic, Dictionary<T1, T2> dicFrom)
        {
            if (dic == null) return;  // <---
            // The target is cleared even when dicFrom is null; values are added as they are, so
            // reference-type values are shared between both dictionaries.
            dic.Clear();
            if (dicFrom != null) {
                foreach (T1 Key in dicFrom.Keys) dic.Add(Key, dicFrom[Key]);
            }
        }

        public static void CopyFromDictionary<T1, T2>(this Dictionary<T1, T2> dic, Dictionary<T1, T2> dicFrom)
        {
            if (dic == null) return;  // <---
            // The target is cleared first; each key and value is passed through
            // ObjectExtensions.DeepCopy before being added.
            dic.Clear();
            if (dicFrom != null) {
                foreach (T1 Key in dicFrom.Keys) {
                    T1 key = ObjectExtensions.DeepCopy(Key);
                    T2 val = ObjectExtensions.DeepCopy(dicFrom[Key]);
                    dic.Add(key, val);
                }
            }
        }

        public static void Merge<T1, T2>(this Dictionary<T1, T2> dic, Dictionary<T1, T2> dic2)
        {
            if (dic == null || dic2 == null) return;  // <---
            foreach (T1 key in dic2.Keys) {
                // Keys already in dic keep dic's value; only keys dic lacks are taken from dic2.
                if (!dic.ContainsKey(key)) dic.Add(key, dic2[key]);
            }
        }

        /// <summary>
        /// Liefert alle nur Values von einem Dictionar in einen String zusammengebaut
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static string ValuesToString<T1, T2>(this Dictionary<T1, T2> dic)
        {
            var s = new StringBuilder();
            if (!dic.IsNullOrEmpty()) {
                foreach (KeyValuePair<T1, T2> kvp in dic) {
                    // Values are concatenated in enumeration order with no separator; {a:"x",
                    // b:"y"} gives "xy".
                    s.Append(kvp.Value.ToString());
                }
            }
            return s.ToString();
        }

        public static Dictionary<string, string> ToFlatDictionary<T1>(this Dictionary<T1, Dictionary<string, string>> dic)
        {
            Dictionary<string, string> flatDic = new Dictionary<string, string>();
            foreach (Dictionary<string, string> d in dic.Values) {
                foreach (string s in d.Keys) {
                    // Entries of all inner dictionaries go into one dictionary, and colliding keys
                    // get a number prefix: {1:{x:"a"}, 2:{x:"b"}} gives {x:"a", 2x:"b"}.
                    flatDic.AddLabeledPrepend(s, d[s]);
                }
            }
            return flatDic;
        }
        #endregion Other
    }
}
