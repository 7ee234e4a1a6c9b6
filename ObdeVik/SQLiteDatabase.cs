/*
 * Wraps one SQLite connection that stores the program's settings, logs, meter readings and graph
 * setups. Each table's columns come from the enums at the end: a member's name is the column name
 * and its position is the column index, and the first member is the BIGINT primary key id. Init
 * opens the file and either creates five suffixed log tables or, for the system database, runs the
 * version upgrade, creates the five base tables and fills empty ones with default rows. The
 * setting getters and setters turn an enum member into its column name and read or write one cell,
 * in the first row for options, meters and log and by id for graph and version. The remaining
 * methods build SQL from quoted table names, in which a suffix's '-' mostly becomes '_', and bind
 * values as parameters.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;

namespace ObdeVik
{
    /// <summary>
    /// All methods share the single connection field. Init must run before any query, because the
    /// constructor leaves the connection closed and without a connection string.
    /// </summary>
    public class SQLiteDatabase
    {
        /// <summary>
        /// Created once in the constructor and reused; Init closes it, points it at a new file and
        /// opens it again.
        /// </summary>
        private SQLiteConnection connection;
        /// <summary>
        /// Set by Init and used to build the connection string, including when DoVersionThingy
        /// reopens the connection after a reset.
        /// </summary>
        public string DatabasePath { get; set; }
        /// <summary>
        /// Holds the object from BeginTransaction until EndTransaction commits it; it stays null
        /// until BeginTransaction has run.
        /// </summary>
        private SQLiteTransaction transaction;

        /// <summary>
        /// Constructor
        /// </summary>
        public SQLiteDatabase()
        {
            // The connection is not opened here; Init supplies the data source and opens it.
            this.connection = new SQLiteConnection();
        }

        /// <summary>
        /// Schema version of the open system database. DoVersionThingy sets it to 5 for a new or
        /// reset file, or raises it step by step from the stored value, and CreateDefaults writes
        /// it into the first version row.
        /// </summary>
        private int dbVersion;

        /// <summary>
        /// Brings the system database up to schema version 5. When the version table is missing or
        /// the file did not exist before Init, it resets the file and returns, leaving Init to
        /// create fresh tables. Otherwise it reads the highest stored dbversion and runs the
        /// upgrade steps in turn, each falling through to the next, so a version 1 database passes
        /// steps 2, 3, 4 and 5 in one call. It must run before Init creates the tables, because
        /// after that the version table always exists.
        /// </summary>
        private void DoVersionThingy(bool dbExist)
        {
            // Set first so that the reset path returns with 5, which CreateDefaults then writes
            // into the new version row.
            dbVersion = 5;
            bool versionTableExist = DoesTableExists(tables.version, "");
            // A missing file and a file without a version table are both treated as having no
            // usable schema.
            if (!versionTableExist || !dbExist)
            {
                // The connection is closed before settings.db under FileIO.PATH_STORE is deleted,
                // then reopened at DatabasePath so Init's table creation runs on an open
                // connection.
                this.connection.Close();
                FileIO.DeleteFile(FileIO.PATH_STORE + "settings.db");
                this.connection.ConnectionString = "Data Source=" + DatabasePath;
                this.connection.Open();
                return;
            }

            // The row count of the version table serves as the id of the next version row.
            // CreateDefaults starts ids at 0, so with rows 0 to n-1 the count n is the next free
            // id. It is taken once here for the first step; later steps count again.
            long nums = GetNumTableRows(tables.version, "");
            // The highest recorded schema version. CustomSelect returns an empty dictionary on any
            // error.
            Dictionary<long, string[]> versionDic = CustomSelect("SELECT max(dbversion) FROM version");
            dbVersion = versionDic.First().Value[0].AsInt();

            //update version 1 to 2
            if (dbVersion == 1)
            {
                // Step 1 to 2 adds five options columns as nullable TEXT. AlterTable stops
                // silently at the first failing name.
                List<string> newCols = new List<string>();
                newCols.Add(GetColName(colOptions.digest));
                newCols.Add(GetColName(colOptions.user));
                newCols.Add(GetColName(colOptions.usepemlogin));
                newCols.Add(GetColName(colOptions.pemcert));
                newCols.Add(GetColName(colOptions.pemkey));
                AlterTable(tables.options, "", newCols);
                // update version table
                string[] newValues = new string[GetNumColumns(tables.version)];
                // Example: a database holding only the version row with id 0 gives nums 1, so this
                // row gets id 1 and dbversion 2.
                newValues.SetValue(nums.ToString(), (int)colVersion.id);
                newValues.SetValue("2", (int)colVersion.dbversion);
                newValues.SetValue(DateTime.Now.ToString(), (int)colVersion.date);
                newValues.SetValue(FileIO.APP_ATTRIBUTE_VERSION, (int)colVersion.apversion);
                // AddTableRow uses INSERT OR IGNORE, so a row whose id already existed would be
                // skipped without error.
                AddTableRow(tables.version, "", newValues);
                // Updating the field lets the next if block run in the same call.
                dbVersion = 2;
            }

            //update version 2 to 3
            if (dbVersion == 2)
            {
                // Counted again because the previous step may have added a row; in the version 1
                // example the count is now 2, so this row gets id 2. Step 2 to 3 changes only the
                // version table.
                nums = GetNumTableRows(tables.version, "");
                // update version table
                string[] newValues = new string[GetNumColumns(tables.version)];
                newValues.SetValue(nums.ToString(), (int)colVersion.id);
                newValues.SetValue("3", (int)colVersion.dbversion);
                newValues.SetValue(DateTime.Now.ToString(), (int)colVersion.date);
                newValues.SetValue(FileIO.APP_ATTRIBUTE_VERSION, (int)colVersion.apversion);
                AddTableRow(tables.version, "", newValues);
                dbVersion = 3;
            }

            //update version 3 to 4
            if (dbVersion == 3)
            {
                // Step 3 to 4 adds markentry and sets it to true in the first options row, the
                // same value CreateDefaults gives a new options row.
                nums = GetNumTableRows(tables.version, "");
                List<string> newCols = new List<string>();
                newCols.Add(GetColName(colOptions.markentry));
                AlterTable(tables.options, "", newCols);
                // update version table
                string[] newValues = new string[GetNumColumns(tables.version)];
                newValues.SetValue(nums.ToString(), (int)colVersion.id);
                newValues.SetValue("4", (int)colVersion.dbversion);
                newValues.SetValue(DateTime.Now.ToString(), (int)colVersion.date);
                newValues.SetValue(FileIO.APP_ATTRIBUTE_VERSION, (int)colVersion.apversion);
                AddTableRow(tables.version, "", newValues);
                // Runs after AlterTable so the column exists; SetSetting updates the row whose id
                // is read from the first options row.
                SetSetting(colOptions.markentry, "true");
                dbVersion = 4;
            }

            //update version 4 to 5
            if (dbVersion == 4)
            {
                // Step 4 to 5 adds countlimit in the same way.
                nums = GetNumTableRows(tables.version, "");
                List<string> newCols = new List<string>();
                newCols.Add(GetColName(colOptions.countlimit));
                AlterTable(tables.options, "", newCols);
                // update version table
                string[] newValues = new string[GetNumColumns(tables.version)];
                newValues.SetValue(nums.ToString(), (int)colVersion.id);
                newValues.SetValue("5", (int)colVersion.dbversion);
                newValues.SetValue(DateTime.Now.ToString(), (int)colVersion.date);
                newValues.SetValue(FileIO.APP_ATTRIBUTE_VERSION, (int)colVersion.apversion);
                AddTableRow(tables.version, "", newValues);
                // countlimit gets the same 100 that CreateDefaults writes for a new options row.
                SetSetting(colOptions.countlimit, "100");
                dbVersion = 5;
            }
        }


        /// <summary>
        /// initializes the connection and all tables
        /// </summary>
        public void Init(string _DatabasePath, bool system)
        {
            // Closing first lets Init be called again to switch the same connection object to
            // another file.
            if (this.connection != null)
            {
                this.connection.Close();
            }

            // Checked before Open, because opening a missing file with SQLite creates it;
            // DoVersionThingy needs to know the state before that.
            bool dbExist = FileIO.Exists(_DatabasePath);
            this.DatabasePath = _DatabasePath;
            this.connection.ConnectionString = "Data Source=" + DatabasePath;
            try
            {
                this.connection.Open();
                // Non-system databases hold only log tables, one per suffix, such as logconsumer
                // and logsystem; they get no version check and no default rows.
                if (!system)
                {
                    CreateTable(tables.log, "consumer");
                    CreateTable(tables.log, "system");
                    CreateTable(tables.log, "calibration");
                    CreateTable(tables.log, "manufactor");
                    CreateTable(tables.log, "import");
                }
                else
                { // system start, check for version
                    // Runs before the CreateTable calls so it can still see whether the version
                    // table existed.
                    DoVersionThingy(dbExist);

                    // CREATE TABLE IF NOT EXISTS leaves existing tables and their columns
                    // untouched, so new columns reach old files only through the upgrade steps.
                    CreateTable(tables.log, "");
                    CreateTable(tables.meters, "");
                    CreateTable(tables.graph, "");
                    CreateTable(tables.options, "");
                    CreateTable(tables.version, "");
                    // CreateDefaults inserts only into empty tables, so existing data is kept. It
                    // runs after all CreateTable calls so that every table exists when it is
                    // counted.
                    CreateDefaults(tables.log, "");
                    CreateDefaults(tables.meters, "");
                    CreateDefaults(tables.graph, "");
                    CreateDefaults(tables.options, "");
                    CreateDefaults(tables.version, "");
                }
            }
            catch (Exception ex)
            {
                // Any exception from Open, the upgrade or table creation is shown in a message box
                // and swallowed; the caller is not told that Init failed.
                MessageBox.Show(ex.Message, "SQLiteDatabase - Init Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// deinitializes the connection
        /// </summary>
        public void Deinit()
        {
            // Only closes the connection. The same object can be opened again by a later Init.
            if (this.connection != null)
            {
                this.connection.Close();
            }
        }


        /// <summary>
        /// The table name is the tables member name; for example, tables.meters gives "meters".
        /// Callers append any suffix.
        /// </summary>
        public static string GetTableName(tables tableType)
        {
            return Enum.GetName(typeof(tables), tableType);
        }

        /// <summary>
        /// Builds the full quoted identifier: the suffix is appended, every double quote is doubled
        /// and the result is wrapped in double quotes. Example: tables.meters with suffix A_1 gives
        /// "metersA_1" including the quotes.
        /// </summary>
        private static string QuoteTableName(tables tableType, string additionalName)
        {
            return "\"" + (GetTableName(tableType) + additionalName).Replace("\"", "\"\"") + "\"";
        }


        /// <summary>
        /// returns the name of the column and uses the enums colLog, colMeters
        /// </summary>
        public static string GetColName(colLog ename)
        {
            return Enum.GetName(typeof(colLog), ename);
        }
        public static string GetColName(colMeters ename)
        {
            return Enum.GetName(typeof(colMeters), ename);
        }
        public static string GetColName(colGraph ename)
        {
            return Enum.GetName(typeof(colGraph), ename);
        }
        public static string GetColName(colOptions ename)
        {
            return Enum.GetName(typeof(colOptions), ename);
        }
        public static string GetColName(colVersion ename)
        {
            return Enum.GetName(typeof(colVersion), ename);
        }
        /// <summary>
        /// Maps a column index to its name through the table's enum. An index with no enum member
        /// yields null, and a table type with no branch yields an empty string.
        /// </summary>
        private static string GetColName(tables tableType, int index)
        {
            string name = "";
            if (tableType == tables.log)
                name = Enum.GetName(typeof(colLog), index);
            else if (tableType == tables.meters)
                name = Enum.GetName(typeof(colMeters), index);
            else if (tableType == tables.graph)
                name = Enum.GetName(typeof(colGraph), index);
            else if (tableType == tables.options)
                name = Enum.GetName(typeof(colOptions), index);
            else if (tableType == tables.version)
                name = Enum.GetName(typeof(colVersion), index);
            return name;
        }

        /// <summary>
        /// The inverse of GetColName. Enum.Parse is case-sensitive here and throws
        /// ArgumentException for a name that is not a member; a table type with no branch gives 0.
        /// </summary>
        private static int GetColIndex(tables tableType, string name)
        {
            if (tableType == tables.log)
                return (int)Enum.Parse(typeof(colLog), name);
            else if (tableType == tables.meters)
                return (int)Enum.Parse(typeof(colMeters), name);
            else if (tableType == tables.graph)
                return (int)Enum.Parse(typeof(colGraph), name);
            else if (tableType == tables.options)
                return (int)Enum.Parse(typeof(colOptions), name);
            else if (tableType == tables.version)
                return (int)Enum.Parse(typeof(colVersion), name);
            return 0;
        }

        /// <summary>
        /// Each typed wrapper casts the index back to its enum, so the name must match the member
        /// exactly; for example, "audittime" gives colLog.audittime.
        /// </summary>
        public static colLog GetColLog(string name)
        {
            return (colLog)GetColIndex(tables.log, name);
        }
        public static colMeters GetColMeter(string name)
        {
            return (colMeters)GetColIndex(tables.meters, name);
        }
        public static colGraph GetColGraph(string name)
        {
            return (colGraph)GetColIndex(tables.graph, name);
        }
        public static colOptions GetColOptions(string name)
        {
            return (colOptions)GetColIndex(tables.options, name);
        }
        public static colVersion GetColVersion(string name)
        {
            return (colVersion)GetColIndex(tables.version, name);
        }


        /// <summary>
        /// The column count equals the number of members in the table's enum, for example 4 for
        /// version and 18 for options. Every SQL builder loops over this count, so a values array
        /// must be at least this long.
        /// </summary>
        public static int GetNumColumns(tables tableType)
        {
            if (tableType == tables.log)
                return Enum.GetNames(typeof(colLog)).Length;
            else if (tableType == tables.meters)
                return Enum.GetNames(typeof(colMeters)).Length;
            else if (tableType == tables.graph)
                return Enum.GetNames(typeof(colGraph)).Length;
            else if (tableType == tables.options)
                return Enum.GetNames(typeof(colOptions)).Length;
            else if (tableType == tables.version)
                return Enum.GetNames(typeof(colVersion)).Length;
            return 0;
        }

        /// <summary>
        /// all available columns for one table
        /// </summary>
        public static List<string> GetListOfColumns(tables tableType)
        {
            // Names come in enum order, which is also the column order CreateTable uses.
            List<string> columns = new List<string>();
            int count = GetNumColumns(tableType);
            for (int i = 0; i < count; i++)
            {
                columns.Add(GetColName(tableType, i));
            }
            return columns;
        }

        /// <summary>
        /// all available columns for one table
        /// </summary>
        public static string[] GetArrayOfColumns(tables tableType)
        {
            int count = GetNumColumns(tableType);
            // The same names as GetListOfColumns, returned as a fixed-size array.
            string[] cols = new string[count];
            for (int i = 0; i < count; i++)
            {
                cols.SetValue(GetColName(tableType, i), i);
            }
            return cols;
        }

        /// <summary>
        /// all available columns for one table
        /// </summary>
        public static Dictionary<string, string> GetDicOfColumns(tables tableType)
        {
            // Every column name is mapped to an empty string. The names come from one enum, so Add
            // meets no duplicate key.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            List<string> list = GetListOfColumns(tableType);
            foreach (string item in list)
            {
                dic.Add(item, "");
            }
            return dic;
        }

        /// <summary>
        /// Unparsable, empty or missing values give false; bool.TryParse accepts "true" and "false"
        /// in any letter case.
        /// </summary>
        private bool GetBoolSetting(tables tableType, int index, long id = 0)
        {
            string value = GetSetting(tableType, index, id);
            bool b = false;
            bool.TryParse(value, out b);
            return b;
        }

        public bool GetBoolSetting(colOptions ecol)
        {
            return GetBoolSetting(tables.options, (int)ecol, 0);
        }

        public bool GetBoolSetting(colMeters ecol)
        {
            return GetBoolSetting(tables.meters, (int)ecol, 0);
        }

        public bool GetBoolSetting(colLog ecol)
        {
            return GetBoolSetting(tables.log, (int)ecol, 0);
        }

        public bool GetBoolSetting(colGraph ecol, long id)
        {
            return GetBoolSetting(tables.graph, (int)ecol, id);
        }

        public bool GetBoolSetting(colVersion ecol, long id)
        {
            return GetBoolSetting(tables.version, (int)ecol, id);
        }

        /// <summary>
        /// Any text that does not parse as a long, including an empty value, gives 0.
        /// </summary>
        private long GetLongSetting(tables tableType, int index, long id = 0)
        {
            string value = GetSetting(tableType, index, id);
            long l = 0;
            long.TryParse(value, out l);
            return l;
        }

        public long GetLongSetting(colOptions ecol)
        {
            return GetLongSetting(tables.options, (int)ecol, 0);
        }

        public long GetLongSetting(colMeters ecol)
        {
            return GetLongSetting(tables.meters, (int)ecol, 0);
        }

        public long GetLongSetting(colLog ecol)
        {
            return GetLongSetting(tables.log, (int)ecol, 0);
        }

        public long GetLongSetting(colGraph ecol, long id)
        {
            return GetLongSetting(tables.graph, (int)ecol, id);
        }

        public long GetLongSetting(colVersion ecol, long id)
        {
            return GetLongSetting(tables.version, (int)ecol, id);
        }

        /// <summary>
        /// Dispatches on the table type. The id is used only for graph and version; the other
        /// tables read their first row. A table type with no branch returns an empty string.
        /// </summary>
        public string GetSetting(tables tableType, int index, long id)
        {
            string val = "";
            if (tableType == tables.options)
                val = GetSetting((colOptions)index);
            else if (tableType == tables.version)
                val = GetSetting((colVersion)index, id);
            else if (tableType == tables.log)
                val = GetSetting((colLog)index);
            else if (tableType == tables.meters)
                val = GetSetting((colMeters)index);
            else if (tableType == tables.graph)
                val = GetSetting((colGraph)index, id);
            return val;
        }
        /// <summary>
        /// returns the value of a column from the version table row with the given id
        /// </summary>
        public string GetSetting(colVersion ecol, long id)
        {
            // The id selects one row; GetTableRow returns an empty dictionary when no row matches.
            Dictionary<string, string> d = GetTableRow(tables.version, "", id);
            return d.GetValue(GetColName(ecol));
        }
        /// <summary>
        /// returns the value of a column from the first row of the options table
        /// </summary>
        public string GetSetting(colOptions ecol)
        {
            // An id of -1 makes GetTableRow read the first row of an unfiltered SELECT.
            Dictionary<string, string> d = GetTableRow(tables.options, "", -1);
            return d.GetValue(GetColName(ecol));
        }
        /// <summary>
        /// returns the value of a column from the graph table row with the given id
        /// </summary>
        public string GetSetting(colGraph ecol, long id)
        {
            Dictionary<string, string> d = GetTableRow(tables.graph, "", id);
            return d.GetValue(GetColName(ecol));
        }
        /// <summary>
        /// returns the value of a column from the first row of the meters table
        /// </summary>
        public string GetSetting(colMeters ecol)
        {
            Dictionary<string, string> d = GetTableRow(tables.meters, "", -1);
            return d.GetValue(GetColName(ecol));
        }
        /// <summary>
        /// returns the value of a column from the first row of the log table
        /// </summary>
        public string GetSetting(colLog ecol)
        {
            Dictionary<string, string> d = GetTableRow(tables.log, "", -1);
            return d.GetValue(GetColName(ecol));
        }

        /// <summary>
        /// An UPDATE with no matching id changes nothing and raises no error.
        /// </summary>
        public void SetSetting(colVersion ecol, string val, long id)
        {
            UpdateTableValue(tables.version, "", GetColName(ecol), val, id);
        }

        public void SetSetting(colOptions ecol, string val)
        {
            // The target is the first options row, found by reading its id, so the value lands
            // where GetSetting(colOptions) reads it.
            long id = GetLongSetting(colOptions.id);

            UpdateTableValue(tables.options, "", GetColName(ecol), val, id);
        }
        /// <summary>
        /// Update the Graph Configuration. If a wrong id is passed, the operation will be aborted!
        /// </summary>
        public void SetSetting(colGraph ecol, string val, long id)
        {
            UpdateTableValue(tables.graph, "", GetColName(ecol), val, id);
        }
        /// <summary>
        /// Update Meter Setup in the row with the id of the first row.
        /// </summary>
        public void SetSetting(colMeters ecol, string val)
        {
            // The same first-row lookup as for options, keeping reads and writes on one row.
            long id = GetLongSetting(colMeters.id);
            UpdateTableValue(tables.meters, "", GetColName(ecol), val, id);
        }
        /// <summary>
        /// Update Log setup in the row with the id of the first row.
        /// </summary>
        public void SetSetting(colLog ecol, string val)
        {
            long id = GetLongSetting(colLog.id);
            UpdateTableValue(tables.log, "", GetColName(ecol), val, id);
        }

        /// <summary>
        /// Makes the combo box list its current text, then creates the meters table whose suffix is
        /// cb's text followed by taf's text. Returns false and stores the text in cb.Tag when the
        /// tag differed from the text; a repeat call with unchanged text returns true.
        /// </summary>
        public bool CheckAndAddMeter(ComboBox cb, ComboBox taf)
        {
            if (!cb.Items.Contains(cb.Text))
                cb.Items.Add(cb.Text);

            // Because of IF NOT EXISTS, this does nothing when the table was created earlier.
            // CreateTable turns '-' into '_'.
            CreateTable(tables.meters, cb.Text + taf.Text);
            if (cb.Tag == null || cb.Tag.ToString() != cb.Text)
            {
                cb.Tag = cb.Text;
                return false;
            }

            return true;
        }

        /// <summary>
        /// returns filtered table rows
        /// </summary>
        public DataTable GetFiltered(tables tableType, string additionalName, string filterCol1, string filterVal1, string filterCol2, string filterVal2, bool negate, DateTimePicker from, DateTimePicker to)
        {
            // Maps '-' to '_' as the other table-name builders do, so a suffix with hyphens finds
            // the table created for it.
            if (additionalName.Contains("-"))
                additionalName = additionalName.Replace('-', '_');

            // A filter applies only when it has a column name and a value other than empty or
            // "all".
            bool filter1Active = !(filterCol1 == "" || filterVal1 == "all" || filterVal1 == "");
            bool filter2Active = !(filterCol2 == "" || filterVal2 == "all" || filterVal2 == "");
            bool fromActive = from.Enabled;
            bool toActive = to.Enabled;

            StringBuilder filters = new StringBuilder();
            if (filter2Active)
                filters.Append("[" + filterCol2 + "] " + ((negate) ? "NOT" : "") + " LIKE @filterVal2");

            if (filter1Active)
            {
                if (filters.Length != 0)
                    filters.Append(" AND ");
                filters.Append("[" + filterCol1 + "] LIKE @filterVal1");
            }

            if (fromActive)
            {
                if (filters.Length != 0)
                    filters.Append(" AND ");
                // The picker's Tag holds the column name. Its value is compared as a Windows file
                // time, the 64-bit count of 100-nanosecond intervals since 1601, so the column
                // must store times in that form.
                filters.Append("[" + from.Tag + "] >= " + from.Value.ToFileTime());
            }

            if (toActive)
            {
                if (filters.Length != 0)
                    filters.Append(" AND ");
                filters.Append("[" + to.Tag + "] <= " + to.Value.ToFileTime());
            }
            string stringFilters = filters.ToString();

            SQLiteCommand command = new SQLiteCommand(this.connection);
            // Rows are sorted by the first column, descending; the first column is id in every
            // table here.
            command.CommandText = "SELECT * FROM " + QuoteTableName(tableType, additionalName) + ((stringFilters == "") ? ("") : (" WHERE " + stringFilters)) + " ORDER BY " + GetColName(tableType, 0) + " DESC";
            if (filter2Active)
                command.Parameters.Add(new SQLiteParameter("@filterVal2", "%" + filterVal2 + "%"));
            if (filter1Active)
                command.Parameters.Add(new SQLiteParameter("@filterVal1", filterVal1 ?? ""));

            int nCols = GetNumColumns(tableType);

            Dictionary<long, string[]> dic = ExecuteReader(command);

            DataTable dt = new DataTable();
            for (int x = 0; x < nCols; x++)
            {
                dt.Columns.Add(GetColName(tableType, x));
            }
            // Typing id as long makes the DataTable order it numerically instead of as text, so 10
            // comes after 9.
            if (GetColName(tableType, 0).ToLower() == "id")
                dt.Columns[0].DataType = typeof(long);
            foreach (long key in dic.Keys)
            {
                // Each string array becomes one row in the order SELECT * returns columns, which
                // the DataTable assumes matches the enum order.
                dt.Rows.Add(dic[key]);
            }

            command.Dispose();
            return dt;
        }

        /// <summary>
        /// Reads every row into a dictionary keyed by a running counter 0, 1, 2 and not by the row
        /// id. Each cell becomes its ToString text, so a NULL cell becomes an empty string. The
        /// reader is closed before returning so the connection can run the next command.
        /// </summary>
        private Dictionary<long, string[]> ExecuteReader(SQLiteCommand command)
        {
            Dictionary<long, string[]> dic = new Dictionary<long, string[]>();
            SQLiteDataReader sqlite_datareader = command.ExecuteReader();

            long key = 0;
            while (sqlite_datareader.Read())
            {
                int nfields = sqlite_datareader.FieldCount;
                string[] fields = new string[nfields];
                for (int i = 0; i < nfields; i++)
                {
                    fields[i] = sqlite_datareader.GetValue(i).ToString();
                }
                dic.Add(key, fields);
                key++;
            }
            sqlite_datareader.Close();
            sqlite_datareader.Dispose();
            return dic;
        }

        /// <summary>
        /// executes a custom select command, returns an empty result on errors
        /// </summary>
        public Dictionary<long, string[]> CustomSelect(string commandtext)
        {
            // Any exception, such as a bad statement or a missing table, yields an empty
            // dictionary, so callers see zero rows instead of an error.
            Dictionary<long, string[]> keyValues = new Dictionary<long, string[]>();
            try
            {
                SQLiteCommand command = new SQLiteCommand(this.connection);
                command.CommandText = commandtext;
                keyValues = ExecuteReader(command);
                command.Dispose();
            }
            catch
            {
                keyValues = new Dictionary<long, string[]>();
            }

            return keyValues;
        }

        /// <summary>
        /// DROP TABLE has no IF EXISTS here, so a missing table throws and the exception reaches
        /// the caller.
        /// </summary>
        public void DeleteTable(tables tableType, string additionalName)
        {
            if (additionalName.Contains("-"))
                additionalName = additionalName.Replace('-', '_');
            SQLiteCommand command = new SQLiteCommand(this.connection);
            string text = "DROP TABLE " + QuoteTableName(tableType, additionalName);
            command.CommandText = text;
            command.ExecuteNonQuery();
            command.Dispose();
        }

        /// <summary>
        /// Adds each listed column as nullable TEXT through one reused command. The first failure,
        /// such as a column that already exists, ends the loop and is swallowed, so later names in
        /// the list are not added.
        /// </summary>
        public void AlterTable(tables tableType, string additionalName, List<string> columnsToAdd)
        {
            if (additionalName.Contains("-"))
                additionalName = additionalName.Replace('-', '_');
            try
            {
                SQLiteCommand command = new SQLiteCommand(this.connection);
                foreach (string colname in columnsToAdd)
                {
                    // Column names are inserted as given, without quoting.
                    string text = "ALTER TABLE " + QuoteTableName(tableType, additionalName) + " ADD COLUMN " + colname + " TEXT DEFAULT NULL";
                    command.CommandText = text;
                    command.ExecuteNonQuery();
                }
                command.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds CREATE TABLE IF NOT EXISTS from the enum: the first member becomes a BIGINT NOT
        /// NULL primary key and the rest nullable TEXT. Example for version: id BIGINT NOT NULL
        /// PRIMARY KEY, dbversion TEXT DEFAULT NULL, date TEXT DEFAULT NULL, apversion TEXT DEFAULT
        /// NULL. Errors are shown in a message box and swallowed.
        /// </summary>
        public void CreateTable(tables tableType, string additionalName)
        {
            try
            {
                if (additionalName.Contains("-"))
                    additionalName = additionalName.Replace('-', '_');
                SQLiteCommand command = new SQLiteCommand(this.connection);

                StringBuilder text = new StringBuilder();

                int nCols = GetNumColumns(tableType);
                text.Append("CREATE TABLE IF NOT EXISTS ");
                text.Append(QuoteTableName(tableType, additionalName));
                text.Append(" (");
                for (int i = 0; i < nCols; i++)
                {
                    text.Append(GetColName(tableType, i));
                    if (i == 0)
                        text.Append(" BIGINT NOT NULL PRIMARY KEY");
                    else
                        text.Append(" TEXT DEFAULT NULL");
                    if (i < nCols - 1)
                        text.Append(", ");
                }
                text.Append(")");

                command.CommandText = text.ToString();
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Starts a transaction on the open connection and keeps it for EndTransaction.
        /// </summary>
        public void BeginTransaction()
        {
            this.transaction = connection.BeginTransaction();
        }

        public void EndTransaction()
        {
            // Commits the stored transaction; if none was begun, transaction is null and this
            // throws NullReferenceException.
            transaction.Commit();
        }
        /// <summary>
        /// adds a new column to the table with null or "" filling
        /// </summary>
        public void AlterTableAddColumn(tables tableType, string additionalName, string columnName)
        {
            // Here additionalName is used exactly as passed, without the '-' to '_' mapping.
            // Errors are shown in a message box and swallowed.
            try
            {
                SQLiteCommand command = new SQLiteCommand(this.connection);

                StringBuilder text = new StringBuilder();

                text.Append("ALTER TABLE ");
                text.Append(QuoteTableName(tableType, additionalName));
                text.Append(" ADD ");
                text.Append(columnName);
                text.Append(" TEXT DEFAULT NULL");

                command.CommandText = text.ToString();
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void AddTableRow(tables tableType, string additionalName, string[] values)
        {
            if (additionalName.Contains("-"))
                additionalName = additionalName.Replace('-', '_');
            SQLiteCommand command = new SQLiteCommand(this.connection);
            StringBuilder text = new StringBuilder();
            text.Append("INSERT OR IGNORE INTO ");
            text.Append(QuoteTableName(tableType, additionalName));
            text.Append(" (");
            int nCols = GetNumColumns(tableType);
            for (int i = 0; i < nCols; i++)
            {
                text.Append(GetColName(tableType, i));
                if (i < nCols - 1)
                    text.Append(", ");
            }
            text.Append(") VALUES (");
            for (int i = 0; i < nCols; i++)
            {
                text.Append("@val" + i);
                if (i < nCols - 1)
                    text.Append(", ");
            }
            text.Append(")");

            command.CommandText = text.ToString();
            command.CommandType = CommandType.Text;

            for (int i = 0; i < nCols; i++)
            {
                command.Parameters.Add(new SQLiteParameter("@val" + i, values[i]));
            }

            command.ExecuteNonQuery();
            command.Dispose();
        }

        /// <summary>
        /// Overwrites every column in the row with the given id, including id itself from
        /// values[0]. The id is appended as a number and the values are bound as parameters. When
        /// no row matches, nothing changes.
        /// </summary>
        public void UpdateTableRow(tables tableType, string additionalName, string[] values, long id)
        {
            if (additionalName.Contains("-"))
                additionalName = additionalName.Replace('-', '_');
            SQLiteCommand command = new SQLiteCommand(this.connection);

            StringBuilder text = new StringBuilder();

            text.Append("UPDATE ");
            text.Append(QuoteTableName(tableType, additionalName));
            text.Append(" SET ");
            int nCols = GetNumColumns(tableType);
            for (int i = 0; i < nCols; i++)
            {
                string colname = GetColName(tableType, i);
                text.Append(colname + "=@val" + i);
                if (i < nCols - 1)
                    text.Append(", ");
            }
            text.Append(" WHERE id=");
            text.Append(id);

            command.CommandText = text.ToString();
            for (int i = 0; i < nCols; i++)
            {
                command.Parameters.Add(new SQLiteParameter("@val" + i, values[i]));
            }
            command.ExecuteNonQuery();
            command.Dispose();
        }

        /// <summary>
        /// Sets one column of the row with the given id. The key is inserted as the raw column
        /// name, the value is bound, and a null value is stored as an empty string.
        /// </summary>
        public void UpdateTableValue(tables tableType, string additionalName, string key, string value, long id)
        {
            if (additionalName.Contains("-"))
                additionalName = additionalName.Replace('-', '_');

            SQLiteCommand command = new SQLiteCommand(this.connection);

            StringBuilder text = new StringBuilder();

            text.Append("UPDATE ");
            text.Append(QuoteTableName(tableType, additionalName));
            text.Append(" SET ");
            text.Append(key);
            text.Append("=@value WHERE id=");
            text.Append(id);

            command.CommandText = text.ToString();
            command.Parameters.Add(new SQLiteParameter("@value", value ?? ""));
            command.ExecuteNonQuery();
            command.Dispose();
        }


        /// <summary>
        /// if id is negative, the first row of the table will be returned!
        /// </summary>
        public Dictionary<string, string> GetTableRow(tables tableType, string additionalName = "", long id = -1)
        {
            // When no row matches, or the table is empty, the returned dictionary is empty. For a
            // negative id the SELECT has neither WHERE nor ORDER BY, and the first row read is
            // used.
            if (additionalName.Contains("-"))
                additionalName = additionalName.Replace('-', '_');
            Dictionary<string, string> d = new Dictionary<string, string>();
            SQLiteCommand command = new SQLiteCommand(this.connection);

            StringBuilder text = new StringBuilder();
            text.Append("SELECT * FROM ");
            text.Append(QuoteTableName(tableType, additionalName));
            if (id >= 0)
            {
                text.Append(" WHERE id=");
                text.Append(id);
            }
            command.CommandText = text.ToString();

            // Values are taken by column name: an upgraded table holds its added columns at the
            // end, and during an upgrade the later ones are still missing.
            SQLiteDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // Uses indexer assignment, not Add, so a repeated column name keeps the last
                    // value instead of throwing.
                    d[reader.GetName(i)] = reader.GetValue(i).ToString();
                }
            }
            reader.Close();
            command.Dispose();
            return d;
        }

        public bool DoesTableExists(tables tableType, string additionalName)
        {
            if (additionalName.Contains("-"))
                additionalName = additionalName.Replace('-', '_');
            // Looks up sqlite_master with the name bound as a parameter, so it compares against
            // the unquoted name: the table type followed by the suffix.
            SQLiteCommand command = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name=@name", this.connection);
            command.Parameters.Add(new SQLiteParameter("@name", GetTableName(tableType) + additionalName));
            Dictionary<long, string[]> d = ExecuteReader(command);
            command.Dispose();
            if (d.Count > 0)
                return true;
            else
            {
                return false;
            }
        }

        public bool IsTableEmpty(tables tableType, string additionalName)
        {
            if (additionalName.Contains("-"))
                additionalName = additionalName.Replace('-', '_');
            // A missing table makes GetNumTableRows throw, so this throws too instead of returning
            // true.
            if (GetNumTableRows(tableType, additionalName) == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Counts rows with SELECT Count(*). A missing table throws a SQLiteException that is not
        /// caught here.
        /// </summary>
        public long GetNumTableRows(tables tableType, string additionalName)
        {
            if (additionalName.Contains("-"))
                additionalName = additionalName.Replace('-', '_');
            SQLiteCommand command = new SQLiteCommand(this.connection);

            StringBuilder text = new StringBuilder();
            text.Append("SELECT Count(*) FROM ");
            text.Append(QuoteTableName(tableType, additionalName));

            command.CommandText = text.ToString();
            long nums = 0;
            SQLiteDataReader sqlite_datareader = command.ExecuteReader();
            if (sqlite_datareader.Read())
            {
                nums = sqlite_datareader.GetInt64(0);
            }
            sqlite_datareader.Close();
            sqlite_datareader.Dispose();
            command.Dispose();
            return nums;
        }

        /// <summary>
        /// Fills a table only while it is empty, so existing rows are never overwritten. Each table
        /// type has a fixed set of rows, placed in the array by column index and passed to
        /// AddTableRow.
        /// </summary>
        public void CreateDefaults(tables tableType, string additionalName)
        {
            if (!IsTableEmpty(tableType, additionalName))
                return;
            if (additionalName.Contains("-"))
                additionalName = additionalName.Replace('-', '_');
            // Holds the literal "true" or "false": true when the lowered app title does not
            // contain "consumer". It selects the options port and the visible flag of graph rows
            // 0, 1 and 3.
            string isServiceTool = (!FileIO.APP_ATTRIBUTE_TITLE.ToLower().Contains("consumer")).ToString().ToLower();
            string[] values = new string[GetNumColumns(tableType)];

            if (tableType == tables.version)
            {
                values.SetValue("0", (int)colVersion.id);
                // Whatever DoVersionThingy left, which is 5 on a new or reset file.
                values.SetValue(dbVersion.ToString(), (int)colVersion.dbversion);
                values.SetValue(DateTime.Now.ToString(), (int)colVersion.date);
                values.SetValue(FileIO.APP_ATTRIBUTE_VERSION, (int)colVersion.apversion);
                AddTableRow(tables.version, additionalName, values);
            }
            else if (tableType == tables.options)
            {
                // The options columns not set below, sensetooltip, evpid and certpfx, stay null in
                // the array.
                values.SetValue("0", (int)colOptions.id);
                values.SetValue("192.168.168.168", (int)colOptions.smgwip);
                // The port default depends on isServiceTool.
                if (isServiceTool == "true")
                    values.SetValue("5555", (int)colOptions.smgwport);
                else
                    values.SetValue("5556", (int)colOptions.smgwport);
                values.SetValue("", (int)colOptions.mdmid);
                values.SetValue("", (int)colOptions.digest);
                values.SetValue("60", (int)colOptions.tlstimeout);
                values.SetValue("true", (int)colOptions.usessl);
                values.SetValue("100", (int)colOptions.maxseries);
                values.SetValue("false", (int)colOptions.usesocks);
                values.SetValue("", (int)colOptions.user);
                values.SetValue("false", (int)colOptions.usepemlogin);
                values.SetValue("", (int)colOptions.pemcert);
                values.SetValue("", (int)colOptions.pemkey);
                values.SetValue("true", (int)colOptions.markentry);
                values.SetValue("100", (int)colOptions.countlimit);
                AddTableRow(tableType, additionalName, values);
            }
            else if (tableType == tables.log)
            {
                // Every log column gets the text 100, so this row's id is 100.
                values.SetValue("100", (int)colLog.id);
                values.SetValue("100", (int)colLog.level);
                values.SetValue("100", (int)colLog.eventid);
                values.SetValue("100", (int)colLog.subject);
                values.SetValue("100", (int)colLog.user);
                values.SetValue("100", (int)colLog.audittime);
                values.SetValue("100", (int)colLog.source);
                values.SetValue("100", (int)colLog.reference);
                values.SetValue("100", (int)colLog.message);
                values.SetValue("100", (int)colLog.description);
                values.SetValue("100", (int)colLog.signature);
                values.SetValue("100", (int)colLog.timestamp);

                AddTableRow(tableType, additionalName, values);
            }
            else if (tableType == tables.meters)
            {
                // As with log, every meters column, including id, gets the text 100.
                values.SetValue("100", (int)colMeters.id);
                values.SetValue("100", (int)colMeters.source);
                values.SetValue("100", (int)colMeters.status_meter);
                values.SetValue("100", (int)colMeters.status_smgw);
                values.SetValue("100", (int)colMeters.status_ptb);
                values.SetValue("100", (int)colMeters.signature);
                values.SetValue("100", (int)colMeters.timestamp_rt);
                values.SetValue("100", (int)colMeters.timestamp_tt);
                values.SetValue("100", (int)colMeters.obisid);
                values.SetValue("100", (int)colMeters.value);
                values.SetValue("100", (int)colMeters.scaler);
                values.SetValue("100", (int)colMeters.unit);
                values.SetValue("100", (int)colMeters.timestamp_mt);
                values.SetValue("100", (int)colMeters.time_rt);
                values.SetValue("100", (int)colMeters.time_tt);
                values.SetValue("100", (int)colMeters.time_mt);
                AddTableRow(tableType, additionalName, values);
            }
            else if (tableType == tables.graph)
            {
                // Graph gets eight predefined rows with ids 0 to 7. One array is reused, and every
                // block sets all 17 columns, so no value carries over from the previous row.
                values.SetValue("0", (int)colGraph.id);
                values.SetValue("ssin", (int)colGraph.predefined);
                values.SetValue("false", (int)colGraph.s3d);
                values.SetValue("30", (int)colGraph.s3dangle);
                values.SetValue("message", (int)colGraph.scolumn);
                values.SetValue("rat", (int)colGraph.skeyword);
                values.SetValue("10000", (int)colGraph.smaxpoints);
                values.SetValue("points + line", (int)colGraph.stype);
                values.SetValue(isServiceTool, (int)colGraph.visible);
                values.SetValue("audittime", (int)colGraph.xcolumn);
                values.SetValue("message", (int)colGraph.ycolumn);
                values.SetValue("1", (int)colGraph.yinterval);
                values.SetValue("Number", (int)colGraph.yivtype);
                values.SetValue("rssi", (int)colGraph.ykeyword);
                values.SetValue("4", (int)colGraph.ymaximum);
                values.SetValue("0", (int)colGraph.yminimum);
                values.SetValue("manual", (int)colGraph.yzoom);
                AddTableRow(tableType, additionalName, values);
                // Row 1 differs from row 0 only in predefined, yinterval, ymaximum and yminimum.
                values.SetValue("1", (int)colGraph.id);
                values.SetValue("rssi", (int)colGraph.predefined);
                values.SetValue("false", (int)colGraph.s3d);
                values.SetValue("30", (int)colGraph.s3dangle);
                values.SetValue("message", (int)colGraph.scolumn);
                values.SetValue("rat", (int)colGraph.skeyword);
                values.SetValue("10000", (int)colGraph.smaxpoints);
                values.SetValue("points + line", (int)colGraph.stype);
                values.SetValue(isServiceTool, (int)colGraph.visible);
                values.SetValue("audittime", (int)colGraph.xcolumn);
                values.SetValue("message", (int)colGraph.ycolumn);
                values.SetValue("10", (int)colGraph.yinterval);
                values.SetValue("Number", (int)colGraph.yivtype);
                values.SetValue("rssi", (int)colGraph.ykeyword);
                values.SetValue("-30", (int)colGraph.ymaximum);
                values.SetValue("-90", (int)colGraph.yminimum);
                values.SetValue("manual", (int)colGraph.yzoom);
                AddTableRow(tableType, additionalName, values);
                // Row 2 reads level against audittime as strings with automatic zoom. Its visible
                // flag is always true rather than isServiceTool.
                values.SetValue("2", (int)colGraph.id);
                values.SetValue("error", (int)colGraph.predefined);
                values.SetValue("false", (int)colGraph.s3d);
                values.SetValue("30", (int)colGraph.s3dangle);
                values.SetValue("eventid", (int)colGraph.scolumn);
                values.SetValue("all", (int)colGraph.skeyword);
                values.SetValue("10000", (int)colGraph.smaxpoints);
                values.SetValue("points", (int)colGraph.stype);
                values.SetValue("true", (int)colGraph.visible);
                values.SetValue("audittime", (int)colGraph.xcolumn);
                values.SetValue("level", (int)colGraph.ycolumn);
                values.SetValue("1", (int)colGraph.yinterval);
                values.SetValue("String", (int)colGraph.yivtype);
                values.SetValue("error", (int)colGraph.ykeyword);
                values.SetValue("n. def", (int)colGraph.ymaximum);
                values.SetValue("n. def", (int)colGraph.yminimum);
                values.SetValue("auto", (int)colGraph.yzoom);
                AddTableRow(tableType, additionalName, values);
                // Row 3 is like row 2 except for predefined, skeyword, ykeyword and visible, which
                // follows isServiceTool.
                values.SetValue("3", (int)colGraph.id);
                values.SetValue("push", (int)colGraph.predefined);
                values.SetValue("false", (int)colGraph.s3d);
                values.SetValue("30", (int)colGraph.s3dangle);
                values.SetValue("eventid", (int)colGraph.scolumn);
                values.SetValue("Meter.Push", (int)colGraph.skeyword);
                values.SetValue("10000", (int)colGraph.smaxpoints);
                values.SetValue("points", (int)colGraph.stype);
                values.SetValue(isServiceTool, (int)colGraph.visible);
                values.SetValue("audittime", (int)colGraph.xcolumn);
                values.SetValue("level", (int)colGraph.ycolumn);
                values.SetValue("1", (int)colGraph.yinterval);
                values.SetValue("String", (int)colGraph.yivtype);
                values.SetValue("all", (int)colGraph.ykeyword);
                values.SetValue("n. def", (int)colGraph.ymaximum);
                values.SetValue("n. def", (int)colGraph.yminimum);
                values.SetValue("auto", (int)colGraph.yzoom);
                AddTableRow(tableType, additionalName, values);
                // Rows 4 to 7 are identical apart from id: value against timestamp_rt, filtered on
                // obisid, always visible.
                values.SetValue("4", (int)colGraph.id);
                values.SetValue("custom", (int)colGraph.predefined);
                values.SetValue("false", (int)colGraph.s3d);
                values.SetValue("30", (int)colGraph.s3dangle);
                values.SetValue("obisid", (int)colGraph.scolumn);
                values.SetValue("all", (int)colGraph.skeyword);
                values.SetValue("10000", (int)colGraph.smaxpoints);
                values.SetValue("points + line", (int)colGraph.stype);
                values.SetValue("true", (int)colGraph.visible);
                values.SetValue("timestamp_rt", (int)colGraph.xcolumn);
                values.SetValue("value", (int)colGraph.ycolumn);
                values.SetValue("1", (int)colGraph.yinterval);
                values.SetValue("Number", (int)colGraph.yivtype);
                values.SetValue("all", (int)colGraph.ykeyword);
                values.SetValue("n. def", (int)colGraph.ymaximum);
                values.SetValue("n. def", (int)colGraph.yminimum);
                values.SetValue("auto", (int)colGraph.yzoom);
                AddTableRow(tableType, additionalName, values);
                values.SetValue("5", (int)colGraph.id);
                values.SetValue("custom", (int)colGraph.predefined);
                values.SetValue("false", (int)colGraph.s3d);
                values.SetValue("30", (int)colGraph.s3dangle);
                values.SetValue("obisid", (int)colGraph.scolumn);
                values.SetValue("all", (int)colGraph.skeyword);
                values.SetValue("10000", (int)colGraph.smaxpoints);
                values.SetValue("points + line", (int)colGraph.stype);
                values.SetValue("true", (int)colGraph.visible);
                values.SetValue("timestamp_rt", (int)colGraph.xcolumn);
                values.SetValue("value", (int)colGraph.ycolumn);
                values.SetValue("1", (int)colGraph.yinterval);
                values.SetValue("Number", (int)colGraph.yivtype);
                values.SetValue("all", (int)colGraph.ykeyword);
                values.SetValue("n. def", (int)colGraph.ymaximum);
                values.SetValue("n. def", (int)colGraph.yminimum);
                values.SetValue("auto", (int)colGraph.yzoom);
                AddTableRow(tableType, additionalName, values);
                values.SetValue("6", (int)colGraph.id);
                values.SetValue("custom", (int)colGraph.predefined);
                values.SetValue("false", (int)colGraph.s3d);
                values.SetValue("30", (int)colGraph.s3dangle);
                values.SetValue("obisid", (int)colGraph.scolumn);
                values.SetValue("all", (int)colGraph.skeyword);
                values.SetValue("10000", (int)colGraph.smaxpoints);
                values.SetValue("points + line", (int)colGraph.stype);
                values.SetValue("true", (int)colGraph.visible);
                values.SetValue("timestamp_rt", (int)colGraph.xcolumn);
                values.SetValue("value", (int)colGraph.ycolumn);
                values.SetValue("1", (int)colGraph.yinterval);
                values.SetValue("Number", (int)colGraph.yivtype);
                values.SetValue("all", (int)colGraph.ykeyword);
                values.SetValue("n. def", (int)colGraph.ymaximum);
                values.SetValue("n. def", (int)colGraph.yminimum);
                values.SetValue("auto", (int)colGraph.yzoom);
                AddTableRow(tableType, additionalName, values);
                values.SetValue("7", (int)colGraph.id);
                values.SetValue("custom", (int)colGraph.predefined);
                values.SetValue("false", (int)colGraph.s3d);
                values.SetValue("30", (int)colGraph.s3dangle);
                values.SetValue("obisid", (int)colGraph.scolumn);
                values.SetValue("all", (int)colGraph.skeyword);
                values.SetValue("10000", (int)colGraph.smaxpoints);
                values.SetValue("points + line", (int)colGraph.stype);
                values.SetValue("true", (int)colGraph.visible);
                values.SetValue("timestamp_rt", (int)colGraph.xcolumn);
                values.SetValue("value", (int)colGraph.ycolumn);
                values.SetValue("1", (int)colGraph.yinterval);
                values.SetValue("Number", (int)colGraph.yivtype);
                values.SetValue("all", (int)colGraph.ykeyword);
                values.SetValue("n. def", (int)colGraph.ymaximum);
                values.SetValue("n. def", (int)colGraph.yminimum);
                values.SetValue("auto", (int)colGraph.yzoom);
                AddTableRow(tableType, additionalName, values);
            }
        }



    }

    /// <summary>
    /// Each member names a base table. GetNumColumns, GetColName, GetColIndex and GetSetting have
    /// one branch per member, so a new member needs a branch in each.
    /// </summary>
    public enum tables { log, meters, graph, options, version }

    /// <summary>
    /// Member order is the column order in CreateTable, AddTableRow and UpdateTableRow. The first
    /// member must stay id, because it becomes the primary key and the WHERE clauses filter on id.
    /// </summary>
    public enum colLog { id, source, level, eventid, subject, user, audittime, message, reference, description, signature, timestamp }

    public enum colMeters { id, source, status_meter, status_smgw, status_ptb, signature, timestamp_rt, timestamp_tt, obisid, value, scaler, unit, timestamp_mt, time_rt, time_tt, time_mt }

    public enum colGraph { id, predefined, s3d, s3dangle, scolumn, skeyword, smaxpoints, stype, visible, xcolumn, ycolumn, yinterval, yivtype, ykeyword, ymaximum, yminimum, yzoom }

    /// <summary>
    /// Columns added to an existing database reach it only through AlterTable in DoVersionThingy,
    /// since CreateTable leaves existing tables unchanged. ALTER appends them at the end, so the
    /// stored column order can differ from the enum order.
    /// </summary>
    public enum colOptions { id, smgwip, smgwport, mdmid, digest, tlstimeout, usessl, maxseries, usesocks, user, usepemlogin, pemcert, pemkey, markentry, countlimit, sensetooltip, evpid, certpfx }

    /// <summary>
    /// id is the row number assigned by CreateDefaults and the upgrade steps, and dbversion holds
    /// the schema version as text.
    /// </summary>
    public enum colVersion { id, dbversion, date, apversion }
}
