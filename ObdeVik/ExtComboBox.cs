/*
 * Manages ComboBox items as plain strings, adding them from lists, dictionary keys or DataGridView
 * column headers only when Items.Contains finds no equal entry, so no duplicates appear. The
 * removal methods drop a named entry or the one matching the current Text, then select the first
 * remaining item or clear the text.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdeVik
{
    public static class ExtComboBox
    {
        public static void AddItemsFromDictionary<T>(this ComboBox cb, Dictionary<string, T> dic)
        {
            if (cb == null || dic == null)
                return;
            // The keys are copied into a list so that the duplicate check in AddItemsFromList
            // applies to them.
            cb.AddItemsFromList(new List<string>(dic.Keys));
        }

        public static void AddItemsFromList(this ComboBox cb, List<string> l)
        {
            if (cb == null || l == null)
                return;
            foreach (var i in l)
            {
                if (!cb.Items.Contains(i))
                    cb.Items.Add(i);
            }
        }

        public static void AddItem(this ComboBox cb, string itemText)
        {
            if (cb == null)
                return;
            if (!cb.Items.Contains(itemText))
                cb.Items.Add(itemText);
        }

        public static void DeleteItem(this ComboBox cb, string itemText)
        {
            if (cb == null)
                return;
            if (cb.Items.Contains(itemText))
                cb.Items.Remove(itemText);
        }

        public static void DeleteSelectedItemAndSelectNext(this ComboBox cb)
        {
            if (cb == null)
                return;
            // The entry removed is the one equal to Text, which can differ from SelectedItem when
            // the box is editable.
            if (cb.Items.Contains(cb.Text))
                cb.Items.Remove(cb.Text);
            if (cb.Items.Count > 0)
                cb.SelectedItem = cb.Items[0];
            else
                cb.Text = "";
        }

        public static void AddItemsFromDGV(this ComboBox cb, DataGridView dgv)
        {
            if (cb == null || dgv == null)
                return;

            // Column header texts become items; columns that share a header yield one item.
            foreach (DataGridViewColumn c in dgv.Columns)
            {
                if (!cb.Items.Contains(c.HeaderText))
                    cb.Items.Add(c.HeaderText);
            }
        }

        public static void SelectFirst(this ComboBox cb)
        {
            if (cb == null)
                return;
            if (cb.Items.Count > 0)
                cb.SelectedItem = cb.Items[0];
            else
                cb.Text = "";
        }
    }
}
