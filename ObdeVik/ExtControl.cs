/*
 * Extension helpers over Windows Forms control trees. Most walk a control and its Controls
 * depth-first to apply fonts, colours or double buffering, or to find a control by name, Tag, type
 * or focus. DictionaryToView and ViewToDictionary move values between controls and a string
 * dictionary keyed by each control's Tag, using matching encodings: NumericUpDown values as
 * numbers and CheckBox states as "1" or "0". ToStringCSV walks the same tree to write tag;value
 * lines.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace ObdeVik
{
    public static class ExtControl
    {
        /// <summary>
        /// Meant for a DragEnter handler: only file drops get the Copy effect, and every other
        /// payload gets None, so the drop is refused.
        /// </summary>
        public static void DragEnterHelper(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        public static void DoubleBufferedControl(this Control con, bool setting)
        {
            if (con == null)
                return;
            // DoubleBuffered is not public on Control, so it is set through reflection on the
            // control's runtime type.
            con.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(con, setting, null);
        }

        public static void DoubleBufferRecursive(this Control con, bool setting)
        {
            if (con == null)
                return;
            con.DoubleBufferedControl(setting);
            foreach (Control item in con.Controls)
            {
                // The setting is applied to con before descending, so it reaches every nested
                // control.
                item.DoubleBufferRecursive(setting);
            }
        }

        public static void SetFontControl(this Control con, Font f)
        {
            if (con == null)
                return;
            // The control is hidden and pending messages are processed before the recursive
            // change, then it is shown again, so the restyling happens while it is invisible.
            con.Visible = false;
            Application.DoEvents();
            SetFontInControl(con, f);
            con.Visible = true;
        }

        /// <summary>
        /// not good on data tables -> use SetFontControl for this
        /// </summary>
        /// <param name="con"></param>
        /// <param name="f"></param>
        private static void SetFontInControl(this Control con, Font f)
        {
            con.Font = f;
            foreach (Control item in con.Controls)
            {
                SetFontInControl(item, f);
            }
            // Only an exact DataGridView matches, and only after its children are done; rows are
            // sized from the font size, e.g. a 10-point font gives 24-pixel rows.
            if (con.GetType() == typeof(DataGridView))
            {
                DataGridView dgv = (DataGridView)con;
                dgv.DefaultCellStyle.Font = f;
                dgv.RowsDefaultCellStyle.Font = f;
                dgv.RowTemplate.Height = (int)(f.Size * 2.4);
                dgv.RowTemplate.MinimumHeight = (int)(f.Size * 2.4);
                dgv.Update();
                Application.DoEvents();
            }
        }

        public static void SetFont(this Control con, Font f)
        {
            if (con == null)
                return;
            // Unlike SetFontControl, this keeps the control visible and leaves DataGridView cell
            // styles and row heights untouched.
            con.Font = f;
            foreach (Control item in con.Controls)
            {
                SetFont(item, f);
            }
        }

        public static void SetForeColor(this Control con, Color col)
        {
            if (con == null)
                return;
            con.ForeColor = col;
            foreach (Control item in con.Controls)
            {
                SetForeColor(item, col);
            }
        }

        /// <summary>
        /// Searches direct children only, comparing each Tag's ToString text, and returns the first
        /// match or null.
        /// </summary>
        public static Control GetControlByTag(this Control con, string tag)
        {
            Control c = null;
            if (con == null)
                return c;
            foreach (Control item in con.Controls)
            {
                if (item.Tag != null && item.Tag.ToString() == tag)
                {
                    c = item;
                    break;
                }
            }
            return c;
        }

        /// <summary>
        /// Depth-first, testing con itself before its children, so the first match in that order
        /// wins.
        /// </summary>
        public static Control GetControlByName(this Control con, string name)
        {
            if (con == null)
                return null;
            if (con.Name == name)
                return con;
            foreach (Control item in con.Controls)
            {
                var temp = GetControlByName(item, name);
                if (temp != null)
                    return temp;
            }
            return null;
        }

        public static Control GetControlByTagRecursive(this Control con, string tag, System.Type type = null)
        {
            // con itself is tested first. With a null tag, any control whose Tag is null matches,
            // and a given type must equal the runtime type exactly.
            if (con.Tag?.ToString() == tag)
            {
                if (type == null || type == con.GetType())
                    return con;
            }

            foreach (var c in con.Controls)
            {
                var ctr = ((Control)c).GetControlByTagRecursive(tag, type);
                if (ctr != null)
                    return ctr;
            }
            return null;
        }

        #region type based, nested
        /// <summary>
        /// Finds the *first* child control of a specific type recursively (depth-first).
        /// </summary>
        /// <param name="con">The starting parent control.</param>
        /// <param name="type">The type of control to search for (e.g., typeof(TextBox)).</param>
        /// <param name="byBaseType">If true, matches the BaseType instead of the exact Type.</param>
        /// <returns>The first control of the specified type, or null if not found.</returns>
        public static Control GetControlByType(this Control con, System.Type type, bool byBaseType = false)
        {
            if (con == null)
                return null;
            Control c = null;
            // con itself is not tested. Each child is checked before its own subtree, and with
            // byBaseType only the immediate base type is compared, so a control two inheritance
            // levels below the given type is not matched.
            foreach (Control item in con.Controls)
            {
                if ((byBaseType ? item.GetType().BaseType : item.GetType()) == type)
                {
                    c = item;
                    break;
                }
                if (item.Controls.Count > 0)
                {
                    // A null result from the subtree leaves c null, and the loop moves on to the
                    // next sibling.
                    c = item.GetControlByType(type, byBaseType);
                    if (c != null)
                    {
                        if ((byBaseType ? c.GetType().BaseType : c.GetType()) == type)
                            break;
                    }
                }
            }
            return c;
        }
        #endregion

        /// <summary>
        /// Each tagged control other than a Panel adds one line; e.g. a TextBox tagged "name"
        /// holding "Bob" gives "name;Bob;\r\n", and a CheckBox writes true or false. Children are
        /// always appended afterwards, so untagged containers and Panels still contribute their
        /// contents.
        /// </summary>
        public static string ToStringCSV(this Control con)
        {
            if (con == null)
                return null;
            StringBuilder sb = new StringBuilder();

            if (con.GetType() == typeof(DataGridView))
            {
                sb.Append(((DataGridView)con).ToCSVString(false));
            }
            else if (con.GetType() == typeof(WebBrowser))
            {
                sb.Append(";\r\n");
                sb.Append(((WebBrowser)con).ToCSVString());
            }
            else if (con.Tag != null && con.GetType() != typeof(Panel))
            {
                sb.Append(con.Tag.ToString());
                sb.Append(";");
                if (con.GetType() == typeof(CheckBox))
                    sb.Append(((CheckBox)con).Checked.ToString().ToLower());
                else
                    sb.Append(con.Text);
                sb.Append(";\r\n");
            }
            foreach (Control item in con.Controls)
            {
                sb.Append(item.ToStringCSV());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Clears Text on direct children only; nested controls keep theirs.
        /// </summary>
        public static void ClearChildControls(this Control con)
        {
            if (con == null)
                return;
            foreach (var item in con.Controls)
            {
                ((Control)item).Text = "";
            }
        }

        public static void ToggleVisibility(this Control con)
        {
            if (con == null)
                return;
            con.Visible = !con.Visible;
        }

        public static void AddFillControl(this Control con, Control toadd)
        {
            if (con == null)
                return;
            // Dock is set before the control is added, so it fills the parent from its first
            // layout.
            toadd.Dock = DockStyle.Fill;
            con.Controls.Add(toadd);
        }

        /// <summary>
        /// returns focused control by traversing recursively
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public static Control GetFocused(this Control con)
        {
            if (con == null)
                return null;
            if (con.Focused)
                return con;
            foreach (Control item in con.Controls)
            {
                var temp = GetFocused(item);
                if (temp != null)
                    return temp;
            }
            return null;
        }

        #region Dictionary

        /// <summary>
        /// set Control.Text to a Dictionary.Value by estimating key from Control.Tag
        /// </summary>
        /// <param name="con"></param>
        /// <param name="dic"></param>
        public static void DictionaryToView(this Control con, Dictionary<string, string> dic)
        {
            if (dic.IsNullOrEmpty())
                return;

            // The loop over the keys acts as a lookup of this control's Tag. After a match the
            // value is applied, and the control's children are then processed in turn whether or
            // not it matched.
            var tag = con.Tag == null ? null : con.Tag.ToString();
            if (!tag.IsNullOrEmpty())
            {
                foreach (var item in dic.Keys)
                {
                    if (tag == item)
                    {
                        if (con.GetType() == typeof(NumericUpDown))
                        {
                            // The converted value is clamped to the control's range, so 150 with
                            // Minimum 0 and Maximum 100 sets 100 instead of throwing.
                            decimal value = dic.GetValue(tag).AsInt();
                            decimal max = ((NumericUpDown)con).Maximum;
                            decimal min = ((NumericUpDown)con).Minimum;
                            value = (value > max) ? max : value;
                            value = (value < min) ? min : value;
                            ((NumericUpDown)con).Value = value;
                        }
                        else if (con.GetType() == typeof(CheckBox))
                        {
                            // Only the exact string "1" checks the box; any other value, including
                            // "true", unchecks it.
                            string val = dic.GetValue(tag);
                            ((CheckBox)con).Checked = val == "1";
                        }
                        else
                            con.Text = dic.GetValue(tag);
                        break;
                    }
                }
            }

            foreach (var item in con.Controls)
            {
                ((Control)item).DictionaryToView(dic);
            }
        }

        /// <summary>
        /// gets the control.tag value and retrieves the content that corresponds to it
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ViewToDictionary(this Control con)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            if (con != null)
            {
                // A DataGridView passed directly is converted as a whole by its own two-column
                // method instead of by walking Tags; one nested deeper is walked like any other
                // control.
                if (con.GetType() == typeof(DataGridView))
                    dic = ((DataGridView)con).ToTwoColumnsDictionary();
                else
                    con.ViewToDictionary(ref dic);
            }
            return dic;
        }

        /// <summary>
        /// gets the control.text value and retrieves the control.tag that corresponds to it inside the Dictionary.Key
        /// </summary>
        /// <param name="con"></param>
        /// <param name="dic"></param>
        private static void ViewToDictionary(this Control con, ref Dictionary<string, string> dic)
        {
            var tag = con.Tag == null ? null : con.Tag.ToString();
            // The first control in depth-first order claims a tag, and later controls with the
            // same tag are skipped. Labels add no entry, though their children are still visited.
            if (!tag.IsNullOrEmpty() && !dic.ContainsKey(tag))
            {
                if (con.GetType() == typeof(NumericUpDown))
                    dic.Add(tag, ((NumericUpDown)con).Value.ToString());
                else if (con.GetType() == typeof(CheckBox))
                    dic.Add(tag, ((CheckBox)con).Checked ? "1" : "0");
                else if (con.GetType() != typeof(Label)) // avoids run time errors
                    dic.Add(tag, con.Text);
            }

            foreach (var item in con.Controls)
            {
                ((Control)item).ViewToDictionary(ref dic);
            }
        }

        /// <summary>
        /// note: other possible controls: CheckedListBox, DateTimePicker, ListBox, RadioButton
        /// </summary>
        /// <param name="con"></param>
        /// <param name="value"></param>
        public static void SetValueFromString(this Control con, string value)
        {
            // Only NumericUpDown, CheckBox, ComboBox and controls whose immediate base type is
            // TextBoxBase are handled; any other control is left unchanged.
            if (con.GetType() == typeof(NumericUpDown))
            {
                // A null value leaves the NumericUpDown unchanged; otherwise the parsed value is
                // clamped to Minimum and Maximum, so "-5" on a 0 to 10 range sets 0.
                if (value != null)
                {
                    var iTemp = value.AsInt32();
                    if (iTemp < ((NumericUpDown)con).Minimum)
                    {
                        ((NumericUpDown)con).Value = ((NumericUpDown)con).Minimum;
                        return;
                    }
                    if (iTemp > ((NumericUpDown)con).Maximum)
                    {
                        ((NumericUpDown)con).Value = ((NumericUpDown)con).Maximum;
                        return;
                    }
                    ((NumericUpDown)con).Value = iTemp;
                }
            }
            else if (con.GetType() == typeof(CheckBox))
            {
                ((CheckBox)con).Checked = (value == "1");
            }
            else if (con.GetType().BaseType == typeof(TextBoxBase) || con.GetType() == typeof(ComboBox))
            {
                con.Text = value;
            }
        }

        #endregion
    }
}
