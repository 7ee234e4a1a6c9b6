/*
 * Extension methods treat a WinForms ListBox as a list of text lines: filling it from a string
 * list without duplicates, joining items, reading or extending the last line and testing one
 * item's text. A null ListBox gives an empty or false result, or no change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace ObdeVik
{
	public static class ExtListBox
	{

		public static void AddItemsFromList(this ListBox lb, List<string> l, bool fileNamesOnly=false)
		{
			if (lb != null && l != null)
			{
				foreach(string s in l)
				{
					// With fileNamesOnly, the duplicate check compares extracted names, so two
					// paths with the same file name add one item.
					string str = (fileNamesOnly) ? (FileIO.ExtractFileName(s)) : (s);
					if (!lb.Items.Contains(str))
						lb.Items.Add(str);
				}
			}
		}

		public static string ItemsToString(this ListBox lb, bool newLinePerItem=false)
		{
			var sb = new StringBuilder();
			if (lb != null)
			{
				foreach (string str in lb.Items)
				{
					sb.Append((newLinePerItem)? (str+"\n") : (str));
				}
			}
			return sb.ToString();
		}

		public static string GetLastLine(this ListBox lb, bool notEmpty)
		{
			if (lb != null && lb.Items.Count > 0)
			{
				var str = lb.Items[lb.Items.Count-1].ToString();
				// Steps back only one item, so two trailing empty items still return an empty
				// string.
				if (notEmpty && string.IsNullOrEmpty(str) && lb.Items.Count > 1)
				{
					str = lb.Items[lb.Items.Count-2].ToString();
				}
				return str;
			}
			return "";
		}

		public static string GetLastLine(this ListBox lb, int minIndex = -1)
		{
			if (lb != null && lb.Items.Count > 0)
			{
				var str = lb.Items[lb.Items.Count-1].ToString();
				// The fallback needs index Count-2 to be at least minIndex; minIndex of zero or
				// below turns it off.
				if (minIndex > 0 && string.IsNullOrEmpty(str) && lb.Items.Count > 1 && (lb.Items.Count-2) >= minIndex)
				{
					str = lb.Items[lb.Items.Count-2].ToString();
				}
				return str;
			}
			return "";
		}

		public static void AppendToLastLine(this ListBox lb, string value)
		{
			if (lb != null)
			{
				if (lb.Items.Count > 0)
					lb.Items[lb.Items.Count -1] = lb.Items[lb.Items.Count-1]?.ToString() + value;
				else
					lb.Items.Add(value);
			}
		}

		public static bool ItemEndsWith(this ListBox lb, int itemIndex, string ends)
		{
			// itemIndex must not be negative; the count check only bounds it from above.
			return (lb != null && lb.Items.Count > itemIndex && lb.Items[itemIndex].ToString().EndsWith(ends));
		}
		public static bool ItemContains(this ListBox lb, int itemIndex, string contains)
		{
			return (lb != null && lb.Items.Count > itemIndex && lb.Items[itemIndex].ToString().Contains(contains));
		}

	}
}
