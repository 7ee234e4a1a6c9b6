/*
 * Keeps a table name and its columns keyed by position, ignoring duplicate names, and lists those
 * names for SQLiteDB to build SQL from.
 */
using System;
using System.Collections.Generic;

namespace ObdeVik
{
	public class DBTable
	{
		public string TableName;
		public Dictionary<int, DBColumn> Columns;

		public DBTable(string name, List<string> columnNames)
		{
			TableName = name;
			Columns = new Dictionary<int, DBColumn>();
			if (columnNames != null)
      {
        foreach (var columnName in columnNames)
        {
          AddColumn(columnName);
        }
      }
		}
    public void AddColumn(string name)
    {
      if (this.HasColumn(name))
				return;

      // Each new key is the current count, so keys run 0, 1, 2 in order of adding; SQLiteDB treats
      // key 0 as the primary key column.
      Columns.Add(Columns.Count, new DBColumn(name));
		}

    public bool HasColumn(string name)
    {
      // Compares with string ==, which is ordinal and case-sensitive, so "Name" and "name" both
      // get added.
      bool has = false;
      foreach (int id in Columns.Keys)
      {
        if (Columns[id].ColumnName == name)
          has = true;
      }
      return has;
    }
		public List<string> ColumnNames()
		{
			List<string> list = new List<string>();
      if (Columns != null)
      {
        foreach (int id in Columns.Keys)
        {
          list.Add(Columns[id].ColumnName);
        }
      }
      return list;
		}
	}
}
