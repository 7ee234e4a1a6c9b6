/*
 * Fills a CheckedListBox with strings taken from dictionary keys or from a list, and can carry
 * check marks across the refill. The checked texts are captured with GetCheckedList before the box
 * is changed. Each added item whose text is in that capture is checked again. With keepChecked
 * false the capture is an empty list, so no item is re-checked.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdeVik
{
    public static class ExtCheckedListBox
    {
        public static void AppendFromDictionary(this CheckedListBox clb, Dictionary<string, string> dic, bool keepChecked)
        {
            if (clb == null)
                return;

            // Unlike the other fill methods, this one keeps the existing items, so only missing
            // keys are appended; a null or empty dictionary leaves the box unchanged.
            var cl = keepChecked ? clb.GetCheckedList() : new List<string>();

            if (dic == null || dic.Count == 0)
                return;

            foreach (var item in dic.Keys)
            {
                if (!clb.Items.Contains(item))
                    clb.Items.Add(item);
                if (cl.Contains(item))
                    clb.SetItemChecked(clb.Items.IndexOf(item), true);
            }
        }

        public static void FromDictionary(this CheckedListBox clb, Dictionary<string, string> dic, bool keepChecked)
        {
            if (clb == null)
                return;

            var cl = keepChecked ? clb.GetCheckedList() : new List<string>();

            clb.Items.Clear();

            if (dic == null || dic.Count == 0)
                return;

            foreach (var item in dic.Keys)
            {
                clb.Items.Add(item);
                if (cl.Contains(item))
                    clb.SetItemChecked(clb.Items.IndexOf(item), true);
            }
        }

        /// <summary>
        /// Checked items are compared by their ToString text; any text in lexcept is left out of
        /// the result, and a null lexcept excludes nothing.
        /// </summary>
        public static List<string> GetCheckedList(this CheckedListBox clb, List<string> lexcept = null)
        {
            if (clb == null)
                return null;

            List<string> l = new List<string>();
            foreach (var item in clb.CheckedItems)
            {
                if (lexcept == null)
                    l.Add(item.ToString());
                else if (!lexcept.Contains(item.ToString()))
                    l.Add(item.ToString());
            }
            return l;
        }

        public static void FromDictionary(this CheckedListBox clb, Dictionary<int, Dictionary<string, string>> dic, bool keepChecked)
        {
            if (clb == null)
                return;

            var cl = keepChecked ? clb.GetCheckedList() : new List<string>();

            clb.Items.Clear();

            if (dic == null || dic.Count == 0)
                return;

#pragma warning disable RCS1196 // Call extension method as instance method.
            // Only the keys of the first inner dictionary, in enumeration order, become items; the
            // int keys and any further inner dictionaries are ignored.
            foreach (var item in System.Linq.Enumerable.FirstOrDefault(dic.Values).Keys)
            {
                clb.Items.Add(item);
                if (cl.Contains(item))
                    clb.SetItemChecked(clb.Items.IndexOf(item), true);
            }
#pragma warning restore RCS1196 // Call extension method as instance method.
        }

        public static void FromList(this CheckedListBox clb, List<string> l, bool keepChecked)
        {
            if (clb == null)
                return;

            var cl = keepChecked ? clb.GetCheckedList() : new List<string>();

            clb.Items.Clear();

            if (l == null || l.Count == 0)
                return;

            foreach (var item in l)
            {
                clb.Items.Add(item);
                // A list with duplicate strings adds each copy, but IndexOf returns the first
                // match, so only the first copy is re-checked.
                if (cl.Contains(item))
                    clb.SetItemChecked(clb.Items.IndexOf(item), true);
            }
        }

        public static void SetAllItemsChecked(this CheckedListBox clb, bool checkState)
        {
            if (clb == null)
                return;

            for (int i = 0; i < clb.Items.Count; i++)
            {
                clb.SetItemChecked(i, checkState);
            }
        }
    }
}
