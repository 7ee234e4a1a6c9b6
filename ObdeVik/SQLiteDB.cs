/*
 * Wraps one SQLite connection, opened in the constructor, together with an in-memory registry of
 * table definitions keyed by integer id. Callers register a table with AddTable first; after that,
 * every id-based method builds SQL text from the registered table and column names. Reads go
 * through ExecuteReader, which turns each result row into a string array keyed by row number. Most
 * methods catch errors, show them in a MessageBox and return a default value. The shared
 * transaction field links BeginTransaction, EndTransaction and the dictionary overload of
 * UpdateTableRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ObdeVik
{
  /// <summary>
  /// This class is part of the Database Toolkit for .NET. This class represents a SQLite Database and allows
  /// for basic Execution of Commands. It serves a backbone of operation for further
  /// ORM and abstraction layers provided by this toolkit. This object should be used
  /// to construct a connect to SQLite databases.
  /// </summary>
  public class SQLiteDB : IDisposable
  {
    /// <summary>
    /// Every command in this class is created on this single connection.
    /// </summary>
    private SQLiteConnection connection;
    /// <summary>
    /// Holds only the most recent transaction; a second BeginTransaction replaces it.
    /// </summary>
    private SQLiteTransaction transaction;

    /// <summary>
    /// Ids are assigned as the current count in AddTable and never removed, so the keys are 0 to
    /// Count-1.
    /// </summary>
    public Dictionary<int, DBTable> Tables;

    #region Constructor(n), Disposer

    /// <summary>
    /// Creates a new SQLite Database with a given connection input string.
    /// </summary>
    /// <param name="dbpath">Path to database</param>
    public SQLiteDB(string dbpath)
    {
      connection = new SQLiteConnection();
      connection.ConnectionString = "Data Source=" + dbpath;
      // Opens immediately, so a failure to open surfaces as an exception from the constructor.
      connection.Open();

      Tables = new Dictionary<int, DBTable>();
    }
    public void Close()
    {
      // Leaves the field set after disposing it; only Dispose clears it.
      if (connection != null)
      {
        connection.Close();
        connection.Dispose();
      }
    }
    /// <summary>
    /// Disposer
    /// </summary>
    public void Dispose()
    {
      // Clears the registry and fields, so any later id-based call fails on null.
      Tables = null;
      transaction = null;
      connection?.Dispose();
      connection = null;
		}

    #endregion

    #region SQLiteDB-Functions

    public void BeginTransaction()
    {
      transaction = connection.BeginTransaction();
    }
    public void EndTransaction()
    {
			transaction.Commit();
		}
    /// <summary>
    /// Tells whether any column in the given table has the same name as 'name'
    /// </summary>
    /// <param name="name">columns name to search</param>
    /// <returns>true if there is a column with the given name</returns>
    public bool HasColumnName(int tableID, string name)
    {
			// Ids at or past the registry count report false instead of throwing.
			if (Tables.Count <= tableID)
				return false;

			return Tables[tableID].HasColumn(name);
		}
    /// <summary>
    /// Tells wether a table with a given name exists
    /// </summary>
    /// <param name="tableID">table id</param>
    /// <returns>true, if the table exists</returns>
    public bool DoesTableExists(int tableID)
    {
      // Queries the schema catalog for the registered name, doubling single quotes so the name
      // stays inside the string literal.
      Dictionary<long, string[]> data = this.CustomSelect("SELECT name FROM sqlite_master WHERE type='table' AND name='" + (Tables[tableID].TableName ?? "").Replace("'", "''") + "'");
      return data.Count > 0;
    }
    public bool IsTableEmpty(int tableID)
    {
			return GetRowCount(tableID) == 0;
		}
    public int GetColumnCount(int tableID)
    {
			if (Tables.Count <= tableID)
				return 0;

			return Tables[tableID].Columns.Count;
		}
    public long GetRowCount(int tableID)
    {
			// A failed query or a non-integer result yields 0, so an error also reads as an empty
			// table.
			return this.GetLongCustomSelect(tableID, "Count(*)");
		}
    public long GetMaxId(int tableID)
    {
			// Relies on a column literally named id. On an empty table MAX returns NULL, which
			// GetLongCustomSelect turns into 0.
			return this.GetLongCustomSelect(tableID, "Max(id)");
		}
    public List<string> GetColumnNames(int tableID)
    {
			if (Tables.Count <= tableID)
				return new List<string>();

			return Tables[tableID].ColumnNames();
		}
    public List<string> GetColumnNamesFromDB(int tableID)
    {
			List<string> columns = new List<string>();
			if (Tables.Count > tableID)
      {
        var data = CustomSelect("PRAGMA table_info(" + Tables[tableID].TableName + ")");
        foreach (long rownum in data.Keys)
				{
					columns.Add(data[rownum][1]);
				}

			}
			// The list is empty for an unregistered id or a failed query, because CustomSelect
			// swallows errors.
			return columns;
    }
    public DataTable GetFiltered(int tableID, string filterCol1, string filterVal1, string filterCol2, string filterVal2, bool negateFilter2, DateTimePicker from, DateTimePicker to)
    {
      // The value "all", an empty value or an empty column name turns that filter off.
      bool doFilter1 = !string.IsNullOrEmpty(filterCol1) && filterVal1 != "all" && !string.IsNullOrEmpty(filterVal1);
      bool doFilter2 = !string.IsNullOrEmpty(filterCol2) && filterVal2 != "all" && !string.IsNullOrEmpty(filterVal2);
      bool filterByFrom = from != null && from.Enabled;
      bool filterByTo = to != null && to.Enabled;

			StringBuilder condition = new StringBuilder();
			// Filter 2 is a substring match wrapped in %. For column Name, value ab and no
			// negation, it gives "[Name]  LIKE '%ab%'", and with negation "[Name] NOT LIKE
			// '%ab%'".
			if (doFilter2)
				condition.Append("[" + filterCol2 + "] " + (negateFilter2 ? "NOT" : "") + " LIKE '%" + filterVal2.Replace("'", "''") + "%'");

			if (doFilter1)
      {
        if (condition.Length > 0)
					condition.Append(" AND ");

				// Filter 1 adds no wildcards, so it is an exact, case-insensitive match for ASCII
				// text unless the caller's value contains % or _.
				condition.Append("[" + filterCol1 + "] LIKE '" + filterVal1.Replace("'", "''") + "'");
			}

			if (filterByFrom && from != null)
      {
        if (condition.Length > 0)
					condition.Append(" AND ");

				// The picker's Tag supplies the column name, and its date is compared as a Windows
				// file-time number, so that column must hold file times.
				condition.Append("[" + from.Tag.ToString() + "] >= " + DateTime.Parse(from.Text).ToFileTime());
			}
			if (filterByTo && to != null)
      {
        if (condition.Length > 0)
          condition.Append(" AND ");

				condition.Append("[" + to.Tag.ToString() + "] <= " + DateTime.Parse(to.Text).ToFileTime());
			}
			// An all-empty condition makes the overload below skip the WHERE clause and return
			// every row.
			return GetFiltered(tableID, condition.ToString());
    }
		public DataTable GetFiltered(int tableID, string condition)
		{
			//Create an empty table
			DataTable dt = new DataTable();
			// An invariant locale keeps DataTable comparisons and formatting independent of the
			// user's culture.
			dt.Locale = CultureInfo.InvariantCulture;

			//create our command
			using (SQLiteCommand command = new SQLiteCommand(connection))
			{
				//set command commandText
				command.CommandText = "SELECT * FROM " + Tables[tableID].TableName + (string.IsNullOrEmpty(condition) ? "" : " WHERE " + condition) + " ORDER BY id DESC";

				//Retrieve the data using an inline function to add the necessary columns to our
				//table before copying data over
				Dictionary<long, string[]> data = ExecuteReader(command);

        //populate the columns of the data table
        foreach (int key in Tables[tableID].Columns.Keys)
				{
					// Column headers come from the registry and not from the query, so the table's
					// real column order must match the registry. AddTable ensures this by
					// recreating a table whose columns differ.
					string name = Tables[tableID].Columns[key].ColumnName;
					dt.Columns.Add(name);
				}

				//copy the primitive data over
				foreach (long key in data.Keys)
				{
					// A string[] passes as the params object[] through array covariance, so each
					// element fills one column. Rows arrive sorted by id from highest to lowest.
					dt.Rows.Add(data[key]);
				}
			}
			return dt;
		}
    public List<string> GetListValues(int tableID, int columnID, string where = "")
    {
      // Stays null when there are no rows or the query fails, so callers get null rather than an
      // empty list.
      List<string> entries = null;
      try
			{
        using (SQLiteCommand command = new SQLiteCommand(connection))
				{
          StringBuilder sb = new StringBuilder();
          sb.Append("SELECT ");
					sb.Append(Tables[tableID].Columns[columnID].ColumnName);
					sb.Append(" FROM ");
					sb.Append(Tables[tableID].TableName);
					if (!string.IsNullOrEmpty(where))
						sb.Append(" WHERE " + where);

					command.CommandText = sb.ToString();
					Dictionary<long, string[]> data = ExecuteReader(command);
          if (!data.IsNullOrEmpty())
          {
            entries = new List<string>();
            foreach (long key in data.Keys)
            {
              // Only the first field is read, which is the single selected column.
              entries.Add(data[key].First());
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "SQLiteDB GetListValues Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
      return entries;
    }
    public Dictionary<string, string> GetTableRow(int tableID, string where = "")
		{
			Dictionary<string, string> dicColVal = new Dictionary<string, string>();
			try
			{
				using (SQLiteCommand command = new SQLiteCommand(connection))
				{
          StringBuilder sb = new StringBuilder();
          sb.Append("SELECT * FROM ");
					sb.Append(Tables[tableID].TableName);
					if (!string.IsNullOrEmpty(where))
						sb.Append(" WHERE " + where);

          command.CommandText = sb.ToString();
					Dictionary<long, string[]> data = this.ExecuteReader(command);
          if (data.Count > 0)
					{
            // Only the first matching row is used. Row values are paired with the registered
            // column names by index.
            string[] row = data[0];
            for (int i = 0; i < Tables[tableID].Columns.Count; i++)
            {
              dicColVal.Add(Tables[tableID].Columns[i].ColumnName, row[i]);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "SQLiteDB GetTableRow Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
      return dicColVal;
    }
		public void AddTableRow(int tableID, string[] values)
		{
			try
			{
				using (SQLiteCommand command = new SQLiteCommand(connection))
				{
					StringBuilder sb = new StringBuilder();
					// INSERT OR IGNORE silently skips a row whose primary key already exists, so a
					// duplicate id neither errors nor overwrites. Columns 0, 1 and 2 give "(id, a,
					// b) VALUES (@val0, @val1, @val2)".
					sb.Append("INSERT OR IGNORE INTO ");
					sb.Append(Tables[tableID].TableName);
					sb.Append(" (");
					foreach (int key in Tables[tableID].Columns.Keys)
					{
						sb.Append(Tables[tableID].Columns[key].ColumnName);
						// The separator test assumes the keys run 0 to Count-1, as DBTable
						// guarantees.
						if (key < Tables[tableID].Columns.Count - 1)
							sb.Append(", ");
					}
					sb.Append(") VALUES (");
					foreach (int key in Tables[tableID].Columns.Keys)
					{
						sb.Append("@val" + key);
						if (key < Tables[tableID].Columns.Count - 1)
							sb.Append(", ");
					}
					sb.Append(")");

					command.CommandText = sb.ToString();
					command.CommandType = CommandType.Text;

					if (values != null)
					{
						foreach (int key in Tables[tableID].Columns.Keys)
						{
							// A parameter is added only for columns that the values array reaches.
							if (values.Length > key)
								command.Parameters.Add(new SQLiteParameter("@val" + key, values[key]));
						}
					}
					command.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "SQLiteDB AddTableRow Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
    public void AddDefaultRow(int tableID, string[] defValues, int id = 0)
    {
      // Inserts only when the row count equals id. With the default 0, it fills an empty table
      // once; with id 1, it adds to a table that has exactly one row.
      if (GetRowCount(tableID) == id)
      {
        AddTableRow(tableID, defValues);
      }
    }
		public void UpdateTableRow(int tableID, string[] values, string where = "")
		{
			try
			{
				using (SQLiteCommand command = new SQLiteCommand(connection))
				{
					StringBuilder sb = new StringBuilder();
					sb.Append("UPDATE ");
					sb.Append(Tables[tableID].TableName);
					sb.Append(" SET ");
					// Every registered column, including id, is assigned from values by the same
					// index.
					foreach (int i in Tables[tableID].Columns.Keys)
					{
						sb.Append(Tables[tableID].Columns[i].ColumnName);
						sb.Append("=");
						if (values != null && values.Length > i)
						{
							sb.Append("@val" + i);
							command.Parameters.Add(new SQLiteParameter("@val" + i, values[i]));
						}
						if (i < Tables[tableID].Columns.Count - 1)
							sb.Append(", ");
					}
					// Without a WHERE clause, SQLite updates every row in the table.
					if (!string.IsNullOrEmpty(where))
						sb.Append(" WHERE " + where);

					command.CommandText = sb.ToString();
					command.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "SQLiteDB UpdateTableRow Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		public bool HasTableRowWithValue(int tableID, int columnID, string value)
		{
			using (SQLiteCommand command = new SQLiteCommand(connection))
			{
				// The column and table names go into the text, while the searched value is bound
				// as a parameter, with null sent as an empty string.
				var columnName = Tables[tableID].Columns[columnID].ColumnName;
				var tableName = Tables[tableID].TableName;
				StringBuilder sb = new StringBuilder();
				sb.Append("SELECT * FROM ");
				sb.Append(tableName);
				sb.Append(" WHERE ");
				sb.Append(columnName + "=@value");

				command.CommandText = sb.ToString();
				command.Parameters.Add(new SQLiteParameter("@value", value ?? ""));
				Dictionary<long, string[]> data = this.ExecuteReader(command);
        // Unlike most methods here, this one has no catch, so database errors reach the caller.
        return !data.IsNullOrEmpty();
      }
		}
    public void AddTableRow(int tableID, Dictionary<string, string> dicColVal)
    {
      try
      {
        //Get greatest ID and increment it by one.
        long id = this.GetMaxId(tableID);
				// An empty table gives a max of 0, so the first row gets id 1.
				id++;
				dicColVal.SetValue("id", id.ToString());
				// The row is built in registry column order; columns absent from the dictionary
				// stay null.
				string[] row = new string[Tables[tableID].Columns.Count];
				row.Initialize();
				var colNames = this.GetColumnNames(tableID);
				if (dicColVal != null)
				{
					foreach (string key in colNames)
					{
						if (dicColVal.ContainsKey(key))
							row[colNames.IndexOf(key)] = dicColVal[key];
					}
				}
				AddTableRow(tableID, row);
      }
      catch (Exception ex)
      {
				MessageBox.Show(ex.Message, "SQLiteDB AddTableRow Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
    }
		public void UpdateTableRow(int tableID, Dictionary<string, string> dicColVal, string where = "")
		{
			if (dicColVal == null)
				return;

			// Each dictionary entry runs as its own UPDATE, and all of them share one transaction,
			// so either every column changes or none does.
			try
			{
				// Start the transaction.
				BeginTransaction();
				// Get all the column names.
				List<string> colNames = this.GetColumnNames(tableID);

				// Loop through each column to update.
				// Let's take value from it, and update the SQL database.
				foreach (string col in dicColVal.Keys)
				{
					// An unknown key gives index -1, and UpdateColumnValue then skips it silently.
					// A failed column rolls back the columns updated before it.
					if (!this.UpdateColumnValue(tableID, colNames.IndexOf(col), dicColVal[col], where))
					{
						transaction.Rollback();
						return;
					}
				}

				// End the transaction and commit the changes.
				EndTransaction();
			}
			catch (Exception ex)
			{
				// Rollback the transaction.
				transaction.Rollback();

				MessageBox.Show(ex.Message, "SQLiteDB UpdateTableRow Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
    public string Get(object tableID, object columnID)
    {
			// Both arguments must unbox to int, otherwise the cast throws InvalidCastException.
			return GetColumnValue((int)tableID, (int)columnID);
		}
		public string Get(int tableID, int columnID)
		{
			return GetColumnValue(tableID, columnID);
		}
		public string GetColumnValue(int tableID, int columnID, string where = "")
    {
      // An empty string is returned both when no row matches and when the query fails.
      string value = "";
      try
      {
        using (SQLiteCommand command = new SQLiteCommand(connection))
        {
          StringBuilder sb = new StringBuilder();
          sb.Append("SELECT ");
					sb.Append(Tables[tableID].Columns[columnID].ColumnName);
					sb.Append(" FROM ");
					sb.Append(Tables[tableID].TableName);
					if (!string.IsNullOrEmpty(where))
						sb.Append(" WHERE " + where);

					command.CommandText = sb.ToString();
					Dictionary<long, string[]> data = this.ExecuteReader(command);
          if (data.Count > 0)
          {
            // Uses the first result row only; data[0] exists because row keys start at 0.
            value = data[0].FirstOrDefault();
          }
        }
      }
      catch (Exception ex)
      {
				MessageBox.Show(ex.Message, "SQLiteDB GetColumnValue Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
      return value;
    }
		public bool UpdateColumnValue(int tableID, int columnID, string value, string where = "")
		{
			// Negative ids are ignored, and count as done.
			if (tableID < 0 || columnID < 0)
				return true;
			try
			{
				using (SQLiteCommand command = new SQLiteCommand(connection))
				{
					StringBuilder sb = new StringBuilder();
					sb.Append("UPDATE ");
					sb.Append(Tables[tableID].TableName);
					sb.Append(" SET ");
					sb.Append(Tables[tableID].Columns[columnID].ColumnName);
					sb.Append("=@value");
					if (!string.IsNullOrEmpty(where))
						sb.Append(" WHERE " + where);

					command.CommandText = sb.ToString();
					command.Parameters.Add(new SQLiteParameter("@value", value ?? ""));
					command.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "SQLiteDB SetColumnValue Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// The false result lets UpdateTableRow roll back the whole transaction.
				return false;
			}
			return true;
		}
    public bool DeleteFrom(int tableID, string condition)
    {
			// The && skips the SQL for an unregistered id and returns false; the table stays in
			// the registry after its rows are deleted.
			return Tables.Count > tableID && CustomNonQuery("DELETE FROM " + Tables[tableID].TableName + " WHERE " + condition);
		}
    public bool DropTable(int tableID)
    {
			// The table remains registered after it is dropped, so CreateTable can rebuild it with
			// the same id.
			return Tables.Count > tableID && CustomNonQuery("DROP TABLE IF EXISTS main." + Tables[tableID].TableName);
		}
		public void CreateTable(int tableID)
    {
      try
      {
        //Create the table command and execute it
        using (SQLiteCommand command = new SQLiteCommand(connection))
        {
          StringBuilder sb = new StringBuilder();
					sb.Append("CREATE TABLE IF NOT EXISTS ");
					sb.Append(Tables[tableID].TableName);
					sb.Append(" (");
					foreach (var key in Tables[tableID].Columns.Keys)
					{
            sb.Append(Tables[tableID].Columns[key].ColumnName);
            // The column with key 0 becomes the BIGINT primary key and all others become nullable
            // TEXT. For columns id and Name this gives "(id BIGINT NOT NULL PRIMARY KEY, Name TEXT
            // DEFAULT NULL)".
            if (key == 0) //id
            {
							sb.Append(" BIGINT NOT NULL PRIMARY KEY");
						}
            else
            {
							sb.Append(" TEXT DEFAULT NULL");
						}
						if (key < Tables[tableID].Columns.Count - 1)
							sb.Append(", ");
					}
					sb.Append(")");

					// IF NOT EXISTS leaves an existing table and its old schema untouched, which
					// is why AddTable compares the columns afterwards.
					command.CommandText = sb.ToString();
					command.ExecuteNonQuery();
				}
			}
      catch (Exception ex)
      {
				MessageBox.Show(ex.Message, "SQLiteDatabase CreateTable Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
    }
    private Dictionary<long, string[]> ExecuteReader(SQLiteCommand command)
    {
      Dictionary<long, string[]> values = new Dictionary<long, string[]>();
      using (SQLiteDataReader reader = command.ExecuteReader())
      {
        long row = 0;
        while (reader.Read())
        {
          // Each value is turned into a string; SQL NULL arrives as DBNull, whose ToString is an
          // empty string.
          int columnCount = reader.FieldCount;
          string[] valueArray = new string[columnCount];
          for (int i = 0; i < columnCount; i++)
            valueArray[i] = reader.GetValue(i).ToString();

          // Row keys follow read order 0, 1, 2, so callers can take data[0] as the first row.
          values.Add(row, valueArray);

          ++row;
        }
        reader.Close();
      }
      return values;
    }
    public Dictionary<long, string[]> CustomSelect(string commandtext)
    {
			Dictionary<long, string[]> values = new Dictionary<long, string[]>();
			// Empty text or any failure returns an empty dictionary, which looks the same as a
			// query that found no rows.
			if (!string.IsNullOrEmpty(commandtext))
      {
        try
        {
          //pop up a new sqlitecommand
          using (SQLiteCommand command = new SQLiteCommand(connection))
          {
            //set the passed query
            command.CommandText = commandtext;
            //execute the query and get the return list
            values = ExecuteReader(command);
          }
        }
        catch { }
      }
      return values;
    }
    /// <summary>
    /// Computes a single numeric value (e.g. Count(*) or Max(id)) of the given table.
    /// </summary>
    /// <param name="tableID">The id of the table in which to search.</param>
    /// <param name="selectOperation">The aggregate expression to select.</param>
    /// <returns>Returns the selected value, or 0 if there is none.</returns>
    private long GetLongCustomSelect(int tableID, string selectOperation)
    {
      try
      {
        long id = 0;
        using (SQLiteCommand command = new SQLiteCommand(connection))
        {
          StringBuilder sb = new StringBuilder();
					sb.Append("SELECT " + selectOperation + " FROM ");
					sb.Append(Tables[tableID].TableName);
					command.CommandText = sb.ToString();
           using (SQLiteDataReader reader = command.ExecuteReader())
           {
              if (reader.Read())
              {
                try
                {
                  // A NULL or non-integer result throws here and leaves the value at 0.
                  id = reader.GetInt64(0);
                }
                catch { }
              }
              reader.Close();
            }
        }
        return id;
      }
      catch { }
      return 0;
    }
    /// <summary>
    /// Performs a custom query to the database.
    /// </summary>
    /// <param name="commandtext">The query code to be executed against the database. You do not have to include
    ///                           any insert or values components, simply pass the select * from blah statement.</param>
    /// <returns>Returns either true or false depending on the success of the call.</returns>
    public bool CustomNonQuery(string commandtext)
    {
      try
      {
        //create a command
        using (SQLiteCommand command = new SQLiteCommand(connection))
        {
          //set the commandText
          command.CommandText = commandtext;

          //ExecuteNonQuery
          command.ExecuteNonQuery();
        }

        // Only reports whether the statement ran; the number of affected rows is not returned.
        return true;
      }
      catch { }
      return false;
    }
    public void AddTable(string name, List<string> columnNames)
    {
      if (this.HasTable(name))
        return;

      // The new id equals the current count, which keeps the ids contiguous.
      int newID = this.Tables.Count;
      Tables.Add(newID, new DBTable(name, columnNames));
      CreateTable(newID);

      var columnNamesOB = GetColumnNamesFromDB(newID);
      int countOB = columnNamesOB == null ? 0 : columnNamesOB.Count;
      int count = columnNames == null ? 0 : columnNames.Count;
      // If the stored table's columns differ in count or in names from those requested, the table
      // is dropped and recreated, which deletes all of its rows.
      if (countOB != count || columnNamesOB.AsString() != columnNames.AsString())
      {
        DropTable(newID);
				CreateTable(newID);
			}
		}
    public bool HasTable(string name)
    {
      bool has = false;
      // Matching is ordinal and case-sensitive, like DBTable.HasColumn.
      foreach (int id in Tables.Keys)
      {
        if (Tables[id].TableName == name)
        {
          has = true;
        }
      }
      return has;
    }
    public List<string> TableNames()
    {
			List<string> tableNames = new List<string>();
			if (Tables != null)
      {
        foreach (int id in Tables.Keys)
        {
          tableNames.Add(Tables[id].TableName);
        }
      }
			return tableNames;
    }

    #endregion
  }
}
