/*
 * Appends rows to a DataTable from string dictionaries or string arrays, adds string columns from
 * a list, switches every column's read-only flag, and loads a semicolon-separated file into the
 * table. The dictionary-based methods all end in the single-dictionary AddFromDictionary, which
 * places values by column name; the batch methods wrap their loops in BeginLoadData/EndLoadData.
 * Each method returns without doing anything when the table or its input is null.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ObdeVik
{
    /// <summary>
    /// Static class to provide extensions of datatable
    /// </summary>
    public static class ExtDataTable
    {
        #region==↧ Adding Items to DataTable  ↧==
        
        /// <summary>
        /// Builds one row by looking up each column's name in dic with the Dictionary GetValue
        /// extension, so a column whose name is not a key gets null and keys without a column are
        /// ignored. Example: columns A,B and dic {B:"x", C:"y"} add the row [null, "x"]; an empty
        /// dic adds no row.
        /// </summary>
        public static void AddFromDictionary(this DataTable dt, Dictionary<string, string> dic)
        {
            if ((dt == null) || (dic == null) || dic.Count == 0) return;  // <---
            dt.BeginLoadData();
            // The array is indexed by column ordinal, so each value lands in its column whatever
            // order the dictionary enumerates in.
            string[] vars = new string[dt.Columns.Count];
            vars.Initialize();
            foreach (DataColumn dc in dt.Columns) {
                vars[dc.Ordinal] = dic.GetValue(dc.ColumnName);
            }
            dt.Rows.Add(vars);
            dt.EndLoadData();
        }

        public static void AddFromListDictionary(this DataTable dt, List<Dictionary<string, string>> l)
        {
            if ((dt == null) || (l == null) || l.Count == 0) return;  // <---
            dt.BeginLoadData();
            foreach (var dic in l) {
                // An empty dictionary in the list is stopped by AddFromDictionary's guard and adds
                // no row, so the row count can be lower than the list count.
                dt.AddFromDictionary(dic);
            }
            dt.EndLoadData();
        }

        public static void AddFromDictionary(this DataTable dt, Dictionary<int, Dictionary<string, string>> dic)
        {
            if ((dt == null) || (dic == null) || dic.Count == 0) return;  // <---
            dt.BeginLoadData();
            // Rows are added in the dictionary's enumeration order, which is not a sort by the int
            // key.
            foreach (int k in dic.Keys) {
                dt.AddFromDictionary(dic[k]);
            }
            dt.EndLoadData();
        }

        public static void AddRowsFromDictionary(this DataTable dt, Dictionary<long, string[]> dic)
        {
            if ((dt == null) || (dic == null) || dic.Count == 0) return;  // <---
            dt.BeginLoadData();
            // Each array is added positionally; an array longer than the column count makes
            // Rows.Add throw an ArgumentException.
            foreach (long k in dic.Keys) dt.Rows.Add(dic[k]);
            dt.EndLoadData();
        }

        public static void AddColumnsFromList(this DataTable dt, List<string> l)
        {
            if ((dt == null) || (l == null)) return;  // <---
            // Each name becomes a string-typed column; a name already present makes Columns.Add
            // throw a DuplicateNameException.
            foreach (string prop in l) dt.Columns.Add(prop);
        }          
        #endregion  Adding... of DataTable

        public static void SetAllColumnsReadOnly(this DataTable dt, bool readOnly)
        {
            if (dt == null) return;  // <---
            foreach (DataColumn column in dt.Columns) column.ReadOnly = readOnly;
        }
        /// <summary>
        /// Füllt eine DataTable mit Datenzeilen ausgehend von einer CSV- Datei
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="filePath"></param>
        /// <param name="withoutHeader"></param>
        /// <param name="createColumns"></param>
        public static void FromCSV(this DataTable dt, string filePath, bool withoutHeader = false, bool createColumns = false)
        {
            // Existing rows are always cleared, even when the file has no lines;
            // FileIO.ReadLinesUTF supplies the lines.
            if ((dt == null) || string.IsNullOrEmpty(filePath)) return;  // <---
            List<string> l = FileIO.ReadLinesUTF(filePath);
            dt.Rows.Clear();
            if (createColumns && l.Count > 0) {
                dt.Columns.Clear();
                // Header fields are split with RemoveEmptyEntries, so "A;;C" creates only the two
                // columns A and C.
                string[] titles = l[0].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string t in titles) dt.Columns.Add(t);
            }
            int numCols = dt.Columns.Count;
            foreach (string line in l) {
                // The flag is reset after the first line, so exactly one line is skipped; with
                // createColumns but without this flag, the header line is also loaded as a data
                // row.
                if (withoutHeader) { withoutHeader = false; continue; } 
                // StringSplitOptions.None keeps empty fields, so "a;;c" yields three values and
                // positions stay aligned with the columns.
                string[] values = line.Split(new string[] { ";" }, StringSplitOptions.None);
                if (values.Length == numCols) {
                    dt.Rows.Add(values);
                } else {
                    // Short lines are padded with "" and long lines are cut to numCols; with 3
                    // columns, "a;b" gives ["a","b",""] and "a;b;c;d" gives ["a","b","c"].
                    List<string> vars = new List<string>();
                    for (int i = 0; i < numCols; i++) {
                        if (values.Length > i) {
                            vars.Add(values[i]);
                        } else {
                            vars.Add("");
                        }
                    }
                    // Wenn weniger als nötig vorhanden, dann Rest leer
                    try {
                        // Any exception from Rows.Add is caught and discarded, so a line that
                        // cannot be stored is dropped and loading continues.
                        dt.Rows.Add(vars.ToArray());
                    } catch { }
                }
            }
        }

    }
}
