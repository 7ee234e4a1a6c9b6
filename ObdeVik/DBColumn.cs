/*
 * Pairs a column name with a table definition; holds nothing else.
 */
namespace ObdeVik
{
	public class DBColumn
	{
		public string ColumnName;

		public DBColumn(string name)
		{
			ColumnName = name;
		}
	}
}
