/*
 * Keeps application settings in an SQLite file as columns of a settings table whose row is keyed
 * by id 0, next to a version table holding one version number. The constructor opens the
 * connection and puts "id" before the caller's defaults. DoDatabaseVersionDependentUpdates may
 * then delete the file or drop the settings table. CreateTable builds or extends both tables, and
 * INSERT OR IGNORE adds default rows without touching stored ones. GetSys and SetSys afterwards
 * read and write one column by setting name, and most failures end in a message box or are
 * swallowed instead of thrown.
 */
namespace ObdeVik {
    using System;
    using System.Text;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SQLite;

    public class SQLiteSettingsDatabase {
        /// <summary>
        /// SQLiteDatabase
        ///</summary>
        private SQLiteConnection connection;
        private string databasePath;
        /// <summary>
        /// When true, a stored version lower than SYS_DB_CURRENT_VERSION causes the settings table
        /// to be dropped and rebuilt from the defaults.
        /// </summary>
        private bool dropSmallerVersion;
        /// <summary>
        /// Maps column name to default value, with "id" first; key order sets the column order in
        /// CreateTable and supplies defaults for columns added to an existing table.
        /// </summary>
        private Dictionary<string, string> dicDefaults;
        private Dictionary<string, string> dicVersion;
        public long SYS_DB_CURRENT_VERSION { get; private set; }
        /// <summary>
        /// Version read from the file before it is overwritten; it stays 0 when the file or the
        /// version table was missing.
        /// </summary>
        public long SYS_DB_LOADED_VERSION { get; private set; }
        /// <summary>
        /// Table and column names are concatenated into SQL text, not passed as parameters.
        /// </summary>
        public string SYS_TABLE_SETTINGS = "settings";
        public string SYS_TABLE_VERSION = "version";
        private string COL_VERSION = "version";

        /// <summary>
        /// An exception anywhere in setup, including a failed Open, is shown in a message box and
        /// not rethrown, so the object can be left with tables missing.
        /// </summary>
        public SQLiteSettingsDatabase(string dbpath, long version, Dictionary<string, string> _dicDefaults, bool _dropSmallerVersion) {
            connection = new SQLiteConnection();
            try {
                dropSmallerVersion = _dropSmallerVersion;
                databasePath = dbpath;
                connection.ConnectionString = "Data Source=" + dbpath;
                connection.Open();
                SYS_DB_CURRENT_VERSION = version;

                // Überhaupt keine OPTIONALEN Einstellungen = keine DB
                dicDefaults = new Dictionary<string, string>();


                // OPTIONALE Settings
                dicDefaults.Add("id", "0");		// id muss immer 0 sein  
                // A caller key "id" or any duplicate makes Add throw; the catch below reports it
                // and no tables are created.
                if(_dicDefaults != null) {
                    foreach(string key in _dicDefaults.Keys)
                        dicDefaults.Add(key, _dicDefaults[key]);
                }

                // Runs before CreateTable so that a deleted file or dropped table is rebuilt
                // below, and so the stored version is read before the version row is written.
                DoDatabaseVersionDependentUpdates();

                // Settings
                CreateTable(SYS_TABLE_SETTINGS, dicDefaults.Keys.ToList());
                // On an existing database the row with id 0 is already present, so stored values
                // are kept and only a new table receives the defaults.
                CreateDefaults(SYS_TABLE_SETTINGS, dicDefaults);

                // Version
                CreateTable(SYS_TABLE_VERSION, new List<string>() { COL_VERSION });
                dicVersion = new Dictionary<string, string>();
                dicVersion.Add(COL_VERSION, SYS_DB_CURRENT_VERSION.ToString());
                // The version column is this table's primary key; for example, stored 3 and
                // current 5: the update in DoDatabaseVersionDependentUpdates already wrote 5, so
                // inserting 5 is ignored and one row remains.
                CreateDefaults(SYS_TABLE_VERSION, dicVersion);
            }
            catch(Exception ex) {
                MessageBox.Show(ex.Message, "SQLiteDatabase - Init Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Only closes; the connection object stays and is reopened by
        /// DoDatabaseVersionDependentUpdates.
        /// </summary>
        public void Close() {
            if(connection != null)
                connection.Close();
        }

        private void DoDatabaseVersionDependentUpdates() {
            // Falls Altversion ohne Versionierung oder gar nicht existiert => einfach löschen,
            // Neu erstellen mit aktuellen Parametern
            bool exists = FileIO.Exists(databasePath);
            // A missing file or a file without a version table is treated as unusable: the
            // connection is closed, the file of the same name under FileIO.PATH_STORE is deleted,
            // and the connection is reopened.
            if(!DoesTableExists(SYS_TABLE_VERSION) || !exists) {
                Close();
                FileIO.DeleteFile(FileIO.PATH_STORE + FileIO.ExtractFileName(databasePath));
                connection.Open();
                // Leaves SYS_DB_LOADED_VERSION at 0 and skips OnSpecificVersion.
                return;
            }

            // Lade die geladene Version
            SYS_DB_LOADED_VERSION = ExtString.AsLong(CommandGetColumnValue(COL_VERSION, SYS_TABLE_VERSION));

            if(dropSmallerVersion) {
                // Falls die Version nicht ausreicht => drop the _SYS_SETTINGS table und erstelle sie dann neu
                if(SYS_DB_LOADED_VERSION < SYS_DB_CURRENT_VERSION)
                    DropTable(SYS_TABLE_SETTINGS);
            }
            // Versionsnummer aktualisieren
            UpdateTableValue(SYS_TABLE_VERSION, COL_VERSION, SYS_DB_CURRENT_VERSION.ToString());

            // Called after the version row is rewritten but before the settings table is created
            // or extended.
            OnSpecificVersion();
        }
        /// <summary>
        /// Empty hook for subclasses, which can compare SYS_DB_LOADED_VERSION with
        /// SYS_DB_CURRENT_VERSION here.
        /// </summary>
        public virtual void OnSpecificVersion() {
        }

        /// <summary>
        /// The setting name is used as the column name and the UPDATE has no WHERE, so every
        /// settings row gets the value; an unknown name fails with a message box, and null is
        /// stored as "".
        /// </summary>
        public void SetSys(string setting, string value) { CommandSetColumnValue(setting, SYS_TABLE_SETTINGS, value); }

        /// <summary>
        /// Returns the column from the first row as text; returns "" when there is no row, when the
        /// query fails, or when the cell is NULL.
        /// </summary>
        public string GetSys(string setting) { return CommandGetColumnValue(setting, SYS_TABLE_SETTINGS); }

        /// <summary>
        /// Any error counts as "no table", which sends the caller down the delete-and-reopen path.
        /// </summary>
        private bool DoesTableExists(string tableName) {
            try {
                using(SQLiteCommand command = new SQLiteCommand(connection)) {
                    command.CommandText = "SELECT name FROM sqlite_master WHERE type='table' AND name=@name";
                    command.Parameters.Add(new SQLiteParameter("@name", tableName ?? ""));
                    return ExecuteReader(command).Count > 0;
                }
            }
            catch {
                return false;
            }
        }


        /// <summary>
        /// The where text is appended verbatim after WHERE; an empty string updates every row.
        /// </summary>
        private void CommandSetColumnValue(string columnName, string tableName, string value, string where = "") {
            try {
                using(SQLiteCommand command = new SQLiteCommand(connection)) {
                    command.CommandText = "UPDATE " + tableName + " SET " + columnName + "=@value";
                    if(!string.IsNullOrEmpty(where)) {
                        command.CommandText = command.CommandText + " WHERE " + where;
                    }
                    command.Parameters.Add(new SQLiteParameter("@value", value ?? ""));
                    command.ExecuteNonQuery();
                }
            }
            catch(Exception ex) {
                MessageBox.Show(ex.Message, "SQLiteDatabase CommandSetColumnValue Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private string CommandGetColumnValue(string columnName, string tableName, string where = "") {
            string retVal = "";
            try {
                using(SQLiteCommand command = new SQLiteCommand(connection)) {
                    command.CommandText = "SELECT " + columnName + " FROM " + tableName;
                    if(!string.IsNullOrEmpty(where)) {
                        command.CommandText = command.CommandText + " WHERE " + where;
                    }
                    Dictionary<long, string[]> dic = ExecuteReader(command);
                    if(dic.Count > 0) {
                        retVal = dic[0].FirstOrDefault();
                    }
                }
            }
            catch(Exception ex) {
                MessageBox.Show(ex.Message, "SQLiteDatabase CommandGetColumnValue Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return retVal;
        }

        /// <summary>
        /// Returns an empty dictionary for empty text or any failure, so a failed statement looks
        /// the same as a statement that returned no rows.
        /// </summary>
        private Dictionary<long, string[]> CustomSelect(string commandtext) {
            Dictionary<long, string[]> retDic = new Dictionary<long, string[]>();
            if(!string.IsNullOrEmpty(commandtext)) {
                try {
                    using(SQLiteCommand command = new SQLiteCommand(connection)) {
                        command.CommandText = commandtext;
                        retDic = ExecuteReader(command);
                    }
                }
                catch {
                }
            }
            return retDic;
        }

        /// <summary>
        /// True only means that no exception was raised.
        /// </summary>
        public bool CustomNonQuery(string commandtext) {
            try {
                using(SQLiteCommand command = new SQLiteCommand(connection)) {
                    command.CommandText = commandtext;
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Rows are numbered 0, 1, 2 in read order, each as an array of column values converted to
        /// strings; exceptions reach the caller.
        /// </summary>
        private Dictionary<long, string[]> ExecuteReader(SQLiteCommand command) {
            Dictionary<long, string[]> result = new Dictionary<long, string[]>();
            using(SQLiteDataReader reader = command.ExecuteReader()) {
                long rowCount = 0;
                while(reader.Read()) {
                    int len = reader.FieldCount;
                    string[] retVal = new string[len];
                    for(int i = 0; i < len; i++)
                        retVal[i] = reader.GetValue(i).ToString();
                    result.Add(rowCount, retVal);
                    rowCount++;
                }
                reader.Close();
            }
            return result;
        }

        private void AddTableRow(string tableName, Dictionary<string, string> dic) {
            using(SQLiteCommand command = new SQLiteCommand(connection)) {
                StringBuilder sb = new StringBuilder();
                sb.Append("INSERT OR IGNORE INTO ");
                sb.Append(tableName);
                sb.Append(" (");
                int len = dic.Count;
                foreach(string key in dic.Keys) {
                    sb.Append(key);
                    // Counts down the keys still to be written, so no comma follows the last one.
                    len--;
                    if(len > 0)
                        sb.Append(", ");
                }
                sb.Append(") ");

                string[] values = dic.Values.ToArray();
                len = dic.Count;

                sb.Append("VALUES (");
                for(int i = 0; i < len; i++) {
                    sb.Append("@val" + i.ToString());
                    if(i < len - 1)
                        sb.Append(", ");
                }
                sb.Append(")");
                command.CommandText = sb.ToString();

                command.CommandType = System.Data.CommandType.Text;
                for(int i = 0; i < len; i++)
                    command.Parameters.Add(new SQLiteParameter("@val" + i.ToString(), values[i]));

                command.ExecuteNonQuery();
            }
        }

        private void CreateDefaults(string tableName, Dictionary<string, string> dicDef) {
            AddTableRow(tableName, dicDef);
        }

        /// <summary>
        /// First extends an existing table, then issues CREATE TABLE IF NOT EXISTS, which does
        /// nothing when the table already exists.
        /// </summary>
        private void CreateTable(string tableName, List<string> lOfColumns) {
            // Versuche Spalten hinzuzufügen
            try {
                // Spalten in Tabelle
                try {
                    // Bestimme Spaltenanzahl
                    int len = CustomSelect("SELECT * FROM " + tableName).First().Value.Count();
                    // Columns are matched by position only; for example, stored id,a,b (3) against
                    // list id,a,b,c (4) adds c. New settings must therefore be appended after
                    // existing keys, and renamed or reordered keys are not detected.
                    if(len < lOfColumns.Count) {
                        // Füge unter 'len' fehlende Spaltenname hinzu
                        for(int i = len; i < lOfColumns.Count; i++) {
                            string colName = lOfColumns[i];
                            // Errors here are swallowed by CustomSelect. The existing row takes
                            // the new setting's default, which the ignored insert would not write.
                            CustomSelect("ALTER TABLE " + tableName + " ADD COLUMN " + colName);
                            UpdateTableValue(tableName, colName, dicDefaults[colName]);
                        }
                    }
                }
                catch {
                }

                // Fehlt eine Spalte => erstelle Tabelle 
                using(SQLiteCommand command = new SQLiteCommand(connection)) {
                    StringBuilder sb = new StringBuilder();
                    int len = lOfColumns.Count;
                    sb.Append("CREATE TABLE IF NOT EXISTS ");
                    sb.Append(tableName);
                    sb.Append(" (");
                    for(int i = 0; i < len; i++) {
                        sb.Append(lOfColumns[i]);
                        // The first column becomes the primary key (id for settings, version for
                        // the version table); all others are nullable TEXT.
                        if(i == 0)
                            sb.Append(" BIGINT NOT NULL PRIMARY KEY");
                        else sb.Append(" TEXT DEFAULT NULL");
                        if(i < len - 1) sb.Append(", ");
                    }
                    sb.Append(")");
                    command.CommandText = sb.ToString();
                    command.ExecuteNonQuery();
                }
            }
            catch(Exception ex) {
                MessageBox.Show(ex.Message, "SQLiteSettingDatabase CreateTable Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns false if the statement threw.
        /// </summary>
        public bool DropTable(string tableName) { return CustomNonQuery("DROP TABLE IF EXISTS main." + tableName); }

        /// <summary>
        /// With the default id -1 no WHERE is added and every row is updated; errors are swallowed
        /// without any notice.
        /// </summary>
        public void UpdateTableValue(string tableName, string key, string value, long id = -1, string idColName = "id") {
            try {
                using(SQLiteCommand command = new SQLiteCommand(connection)) {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("UPDATE ");
                    sb.Append(tableName);
                    sb.Append(" SET ");
                    sb.Append(key);
                    sb.Append("=@value");
                    if(id >= 0) {
                        sb.Append(" WHERE " + idColName + "=");
                        sb.Append(id.ToString());
                    }
                    command.CommandText = sb.ToString();
                    command.Parameters.Add(new SQLiteParameter("@value", value ?? ""));
                    command.ExecuteNonQuery();
                }
            }
            catch {
            }
        }
    }
}
