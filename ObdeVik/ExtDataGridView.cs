/*
 * Extension methods for WinForms DataGridView and its cells and rows. They read and write cell
 * text, handle clipboard cut, copy and paste, fill or number a selected block, delete rows and
 * columns, and convert the grid to and from dictionaries, string lists, CSV text and XML. Other
 * members mark cells with colours and fonts, build an editable legend grid for a Chart, resize the
 * grid to its content and map keyboard shortcuts to these operations. Whenever the row-adding and
 * row-moving methods add or move rows, they call UpdateIndexColumn afterwards, which renumbers a
 * column whose header reads "Index". The static colorSelect field is the only shared state, and
 * MarkSearchedCells reads it for highlighting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Text;
using System.Web;

namespace ObdeVik
{
    /// <summary>
    /// Every method is static and takes the grid, cell or row as its extension target. Apart from
    /// colorSelect, nothing is stored between calls, so each method works only on the state of the
    /// grid passed in.
    /// </summary>
    public static class ExtDataGridView
    {
        #region CellValue

        /// <summary>
        /// Gets the value of a cell as string.
        /// </summary>
        /// <returns>A string with the cell value or empty if not exist.</returns>
        public static string GetVal(this DataGridView dgv, DataGridViewCell cell)
        {
            // When the grid or the cell is null this overload returns null, while the other GetVal
            // overloads return an empty string, so callers that compare with "" must handle both
            // results.
            if (dgv == null || cell == null)
            {
                return null;
            }
            // Delegates to the index overload using the cell's own coordinates, so the cell is
            // read through the grid indexer rather than through its own Value.
            return GetVal(dgv, cell.ColumnIndex, cell.RowIndex);
        }

        /// <summary>
        /// Gets the value of a cell as string.
        /// </summary>
        /// <returns>A string with the cell value or empty if not exist.</returns>
        public static string GetVal(this DataGridView dgv, int colIdx, int rowIdx)
        {
            // Only the row index is range-checked here; colIdx must already be a valid column
            // index, because the grid indexer is evaluated with it. A negative or too large row
            // yields "" instead of an exception.
            if (dgv != null
                && rowIdx >= 0 && dgv.Rows.Count > rowIdx && dgv[colIdx, rowIdx].Value != null)
            {
                // The value is turned into text with ToString, so a check box cell yields "True"
                // or "False" and a numeric cell yields its default string form.
                return dgv[colIdx, rowIdx].Value.ToString();
            }
            // Reached for a null grid, a row outside 0..Rows.Count-1, or a cell whose Value is
            // null; all three give the same empty string.
            return "";
        }

        /// <summary>
        /// Gets the value of a cell as string.
        /// </summary>
        /// <returns>A string with the cell value or empty if not exist.</returns>
        public static string GetVal(this DataGridView dgv, DataGridViewColumn col, int rowIdx)
        {
            // A null column is treated like a missing cell and gives an empty string instead of an
            // exception.
            if (dgv == null || col == null)
            {
                return "";
            }
            // The column's Index property is passed on, so the row bounds check of the index
            // overload applies here too.
            return GetVal(dgv, col.Index, rowIdx);
        }

        public static void SetVal(this DataGridView dgv, int colIdx, int rowIdx, string val)
        {
            // Writes are ignored for a null grid or a row index outside the existing rows, which
            // includes any negative index; colIdx is not checked and must be valid.
            if (dgv == null
                || rowIdx < 0 || dgv.Rows.Count <= rowIdx)
            {
                return;
            }
            // The value is stored as a string even if the column holds another type, so later
            // readers get the text back.
            dgv[colIdx, rowIdx].Value = val;
        }

        /// <summary>
        /// Overload taking a column object; it checks only for null grid and column.
        /// </summary>
        public static void SetVal(this DataGridView dgv, DataGridViewColumn col, int rowIdx, string val)
        {
            // No row range check is made here, so rowIdx must lie within dgv.Rows for the write to
            // succeed.
            if (dgv == null || col == null)
            {
                return;
            }
            // Same as the index overload but addressing the cell by the column object's Index.
            dgv[col.Index, rowIdx].Value = val;
        }
        #endregion

        #region  Edit (Cut, Copy, Paste)

        /// <summary>
        /// Cut the selected cells to clipboard.
        /// </summary>
        public static void Cut(this DataGridView dgv)
        {
            // Cut copies the current selection to the clipboard and then empties the selected
            // cells. If nothing can be copied, it clears the clipboard.
            if (dgv == null)
            {
                return;
            }
            // GetClipboardContent builds the data object from the selected cells in the formats
            // the grid supports, and returns null when there is nothing to copy.
            DataObject dataObj = dgv.GetClipboardContent();
            // Only a non-null data object is placed on the clipboard; otherwise the clipboard is
            // emptied below.
            if (dataObj != null)
            {
                // The second argument true keeps the data on the clipboard after the application
                // exits.
                Clipboard.SetDataObject(dataObj, true);
                // Cells are cleared only after the data is on the clipboard, so the copied values
                // are taken before they are erased; check box cells become false, the rest become
                // empty strings.
                dgv.ClearSelectedCells();
                return;
            }
            // The clipboard is emptied so a later Paste does not insert stale content from an
            // earlier copy.
            Clipboard.Clear();
        }

        /// <summary>
        /// Copy the selected cells to clipboard.
        /// </summary>
        public static void Copy(this DataGridView dgv)
        {
            // Copy follows the same steps as Cut but leaves the selected cells unchanged.
            if (dgv == null)
            {
                return;
            }
            // The data object reflects the grid's ClipboardCopyMode, for example whether headers
            // are included.
            DataObject dataObj = dgv.GetClipboardContent();
            if (dataObj != null)
            {
                // Kept on the clipboard after exit, as in Cut.
                Clipboard.SetDataObject(dataObj, true);
                return;
            }
            // Clearing makes an empty selection produce an empty clipboard rather than leaving
            // older data.
            Clipboard.Clear();
        }

        /// <summary>
        /// Paste from clipboard to the selected cells (LinesCount and ColumnCount will be overwritten, if it's necessary).
        /// </summary>
        public static void Paste(this DataGridView dgv)
        {
            // Paste reads tab-separated text lines from the clipboard and writes them into the
            // grid, starting at the current cell. It adds rows at the bottom when the text is
            // longer than the rows available.
            if (dgv == null)
            {
                return;
            }
            // Read and test the clipboard data
            string pasteText = (string)Clipboard.GetDataObject().GetData(DataFormats.Text);            
            // A clipboard without a text format yields null, and then nothing is changed.
            if (pasteText == null)
            {
                return;
            }
            // Removing every "\n" and then splitting on "\r" turns CRLF line breaks into separate
            // lines, for example "a\tb\r\nc\r\n" becomes "a\tb" and "c". Text that uses only "\n"
            // as a line break ends up as one single line.
            pasteText = pasteText.Replace("\n", "");
            // RemoveEmptyEntries drops the empty piece left after a trailing line break and any
            // empty lines between breaks.
            string[] pasteLines = pasteText.Split(new string[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);
            List<string> lst = new List<string>();
            // Lines that contain nothing but tabs, such as "\t\t" from a copied row of empty
            // cells, are dropped. The test is done with the IsNullOrEmpty extension on the text
            // after all tabs are removed.
            foreach (string t in pasteLines)
            {
                if (!t.Replace("\t", "").IsNullOrEmpty())
                {
                    lst.Add(t);
                }
            }
            // From here on pasteLines holds only lines with content, and its length decides how
            // many rows are written.
            pasteLines = lst.ToArray();
            // The paste target is the current cell; without one the method stops, after the
            // clipboard has already been read.
            if (dgv.CurrentCell == null)
            {
                return;
            }
            // Rows are written downward from the current cell's row, one row per clipboard line.
            int curRowIdx = dgv.CurrentCell.RowIndex;
            int pasteLinesCount = pasteLines.Count();
            // One extra row is counted when the grid shows the new-row placeholder, because that
            // row cannot hold pasted data and must stay last.
            int countLines = dgv.AllowUserToAddRows ? 1 : 0;
            // If we need more space
            if (dgv.Rows.Count <= curRowIdx + pasteLinesCount)
            {
                // Example with the placeholder: Rows.Count 5 (four data rows plus the new row),
                // current row 3 and three lines give 6 - 5 + 1 = 2 added rows, so data rows 3, 4
                // and 5 exist and the placeholder moves to index 6. Without the placeholder,
                // Rows.Count 4, current row 2 and three lines give 5 - 4 + 0 = 1 added row.
                int missingCounts = (curRowIdx + pasteLinesCount) - dgv.Rows.Count + countLines;
                for (int i = 0; i < missingCounts; i++)
                {
                    // Rows.Add inserts before the placeholder row when one is shown, so the new
                    // rows become data rows.
                    dgv.Rows.Add();
                    // The index column is renumbered after each single added row, so it is updated
                    // again for every row added.
                    dgv.UpdateIndexColumn();
                }
            }
            // The starting column is read once here and read again for each line below.
            int Cur_Cell_Column_Index = dgv.CurrentCell.ColumnIndex;

            // Parse the text line by line
            for (int i = 0; i < pasteLinesCount; i++)
            {
                // Each clipboard line starts again at the current cell's column, so a multi-line
                // paste keeps its columns aligned.
                Cur_Cell_Column_Index = dgv.CurrentCell.ColumnIndex;

                // Fields within a line are separated by tabs, as produced by spreadsheet and grid
                // copies.
                string[] line = pasteLines[i].Split('\t');                
                int line_lenght = line.Count();
                int line_item = 0;
                // line_insert becomes true at the start column, and after that every later visible
                // column receives the next field.
                bool line_insert = false;

                // Columns are walked in collection index order, not display order, so a reordered
                // grid fills columns by their Index.
                foreach (DataGridViewColumn col in dgv.Columns)
                {
                    // Hidden columns are skipped, so the fields land only in visible columns.
                    // Fields beyond the last visible column are dropped because the loop ends.
                    if (col.Visible && (col.Index == Cur_Cell_Column_Index || line_insert))
                    {
                        line_insert = true;
                        // Example: with the current cell in column 1, and column 2 hidden, the
                        // line "x\ty" puts x in column 1 and y in column 3.
                        dgv[col.Index, curRowIdx].Value = line[line_item];
                        line_item++;
                        // Stops once every field of this line is used, leaving the remaining
                        // columns of the row unchanged.
                        if (line_item == line_lenght)
                        {
                            break;
                        }
                    }
                }
                // The next clipboard line goes into the next grid row, whatever the column walk
                // did.
                curRowIdx++;
            }
        }

        #endregion

        #region Line And Cell Actions

        /// <summary>
        /// Adds the number of lines (default = 0, user-given) and fill the selected cells in each line.
        /// </summary>
        public static void AutoFill(this DataGridView dgv, int manualNumCells = 0)
        {
            // AutoFill copies the top value of each selected column down through the selected
            // rows. When a count is given, it also extends the block downward and adds rows as
            // needed.
            if (dgv == null)
            {
                return;
            }
            // With no selected cells nothing happens.
            if (dgv.SelectedCells.Count > 0)
            {
                // Starting at int.MaxValue and 0 lets the first selected cell set both bounds of
                // the rectangle.
                int minColIndex = int.MaxValue;
                int maxColIndex = 0;
                int minRowIndex = int.MaxValue;
                int maxRowIndex = 0;
                // The selection is reduced to its bounding rectangle, so with a non-rectangular
                // selection the unselected cells inside that rectangle are filled as well.
                foreach (DataGridViewCell cell in dgv.SelectedCells)
                {
                    if (cell.ColumnIndex < minColIndex)
                    {
                        minColIndex = cell.ColumnIndex;
                    }
                    if (cell.ColumnIndex > maxColIndex)
                    {
                        maxColIndex = cell.ColumnIndex;
                    }
                    if (cell.RowIndex < minRowIndex)
                    {
                        minRowIndex = cell.RowIndex;
                    }
                    if (cell.RowIndex > maxRowIndex)
                    {
                        maxRowIndex = cell.RowIndex;
                    }
                }
                // A positive count overrides the selection height and counts rows below the top
                // row.
                if (manualNumCells > 0)
                {
                    // Example: top row 2 and manualNumCells 5 give maxRowIndex 7, so rows 2
                    // through 7 (six rows) are filled.
                    maxRowIndex = minRowIndex + manualNumCells;
                }

                // DataGridView do not count with adding row if AllowUserToAddRows is true
                while (dgv.Rows.Count - 1 <= maxRowIndex)
                {
                    // Rows are added until Rows.Count - 1 is greater than maxRowIndex. With the
                    // placeholder shown, that makes rows up to maxRowIndex data rows; for
                    // maxRowIndex 7 the count reaches 9 and the new row sits at index 8.
                    dgv.Rows.Add();
                    // The index column is renumbered after each added row.
                    dgv.UpdateIndexColumn();
                }

                string str;
                // Each column is handled on its own, so every column keeps its own top value.
                for (int col = minColIndex; col <= maxColIndex; col++)
                {
                    // The top cell's value is taken as text, with null treated as an empty string.
                    str = dgv[col, minRowIndex].Value != null ? dgv[col, minRowIndex].Value.ToString() : "";
                    for (int row = minRowIndex; row <= maxRowIndex; row++)
                    {
                        // The same text is written into every row of the range, including the top
                        // row itself.
                        dgv[col, row].Value = str;
                    }
                }
            }
        }

        /// <summary>
        /// Puzzle with the number of lines window dialog and calls 'AutoFill'.
        /// </summary>
        public static void AutoFillCount(this DataGridView dgv)
        {
            // Shows the row-count dialog and passes the result on to AutoFill.
            if (dgv == null)
            {
                return;
            }
            // The modal dialog blocks until it closes and returns the number the user entered.
            int numLines = StartAddLineWindow();
            // A count of zero or less, for example after the dialog is dismissed, leaves the grid
            // untouched.
            if (numLines > 0)
            {
                AutoFill(dgv, numLines);
            }
        }

        /// <summary>
        /// Adds the number of lines (default = 0, user-given) and fill the selected cells in each line with increasing value.
        /// </summary>
        public static void AutoInc(this DataGridView dgv, int manualNumCells = 0)
        {
            // AutoInc fills each selected column downward with a numbered sequence derived from
            // its top cell. It uses the same bounding rectangle and row extension as AutoFill.
            if (dgv == null)
            {
                return;
            }
            // With no selected cells nothing happens.
            if (dgv.SelectedCells.Count > 0)
            {
                int minColIndex = int.MaxValue;
                int maxColIndex = 0;
                int minRowIndex = int.MaxValue;
                int maxRowIndex = 0;
                foreach (DataGridViewCell cell in dgv.SelectedCells)
                {
                    if (cell.ColumnIndex < minColIndex)
                    {
                        minColIndex = cell.ColumnIndex;
                    }
                    if (cell.ColumnIndex > maxColIndex)
                    {
                        maxColIndex = cell.ColumnIndex;
                    }
                    if (cell.RowIndex < minRowIndex)
                    {
                        minRowIndex = cell.RowIndex;
                    }
                    if (cell.RowIndex > maxRowIndex)
                    {
                        maxRowIndex = cell.RowIndex;
                    }
                }
                // As in AutoFill, a positive count sets the range to rows minRowIndex through
                // minRowIndex + manualNumCells.
                if (manualNumCells > 0)
                {
                    maxRowIndex = minRowIndex + manualNumCells;
                }
                // DataGridView do not count with adding row if AllowUserToAddRows is true
                while (dgv.Rows.Count - 1 <= maxRowIndex)
                {
                    // Rows are added so that the extended range fits, and the index column is
                    // renumbered each time.
                    dgv.Rows.Add();
                    dgv.UpdateIndexColumn();
                }
                string textOfFirstCell;
                // Each column is numbered on its own, starting from its own top cell.
                for (int column = minColIndex; column <= maxColIndex; column++)
                {
                    // The top cell supplies the pattern; null is treated as an empty string.
                    textOfFirstCell = dgv[column, minRowIndex].Value != null ? dgv[column, minRowIndex].Value.ToString() : "";
                    // An empty top cell makes each row receive its own grid row index, for example
                    // rows 2, 3 and 4 receive 2, 3 and 4.
                    if (string.IsNullOrEmpty(textOfFirstCell))
                    {
                        for (int row = minRowIndex; row <= maxRowIndex; row++)
                        {
                            dgv[column, row].Value = row;
                        }
                    }
                    else
                    {
                        // nums collects the trailing digits of the text, and lastNumIdx records
                        // where the last non-digit sits.
                        string nums = "";
                        // Scanning runs from the last character backward and stops at the first
                        // non-digit.
                        int len = textOfFirstCell.Length - 1;
                        // lastNumIdx stays -1 when the whole text is digits, so the prefix below
                        // becomes only the leading zeros.
                        int lastNumIdx = -1;
                        for (int i = len; i >= 0; i--)
                        {
                            char c = textOfFirstCell[i];
                            // Only ASCII digits 0 to 9 count; any other character ends the numeric
                            // suffix.
                            if (c >= '0' && c <= '9')
                            {
                                nums = c + nums;
                            }
                            else
                            {
                                // Example: for "Item007", scanning stops at 'm' at index 3, with
                                // nums "007".
                                lastNumIdx = i;
                                break;
                            }
                        }
                        // Leading zeros of the suffix are counted, so they can be kept as literal
                        // text in the prefix.
                        int ignLeadZeros = 0;
                        for (int idx = 0; idx < nums.Length; idx++)
                        {
                            // For "007" this counts two zeros.
                            if (nums[idx] == '0')
                            {
                                ignLeadZeros++;
                            }
                            else
                            {
                                break;
                            }
                        }
                        // _add is the step added to the parsed number for each following row.
                        int _add = 0;
                        // TryParse fails when there are no trailing digits (nums is empty) or the
                        // digits exceed the long range. In both cases the text is copied
                        // unchanged, as in the else branch.
                        if (long.TryParse(nums, out long num))
                        {
                            // The prefix runs through the last non-digit plus the leading zeros:
                            // for "Item007" it is "Item00", and num is 7.
                            string s = textOfFirstCell.Substring(0, (lastNumIdx + 1) + ignLeadZeros);
                            for (int row = minRowIndex; row <= maxRowIndex; row++)
                            {
                                // Rows then receive "Item007", "Item008", "Item009" and so on,
                                // each time the prefix followed by num plus the row offset.
                                dgv[column, row].Value = s + (num + _add).ToString();
                                _add++;
                            }
                        }
                        else
                        {
                            // Text without a usable numeric suffix is repeated unchanged in every
                            // row of the range.
                            for (int row = minRowIndex; row <= maxRowIndex; row++)
                            {
                                dgv[column, row].Value = textOfFirstCell;
                                _add++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puzzle with the number of lines window dialog and and calls 'AutoInc'.
        /// </summary>
        public static void AutoIncCount(this DataGridView dgv)
        {
            // Shows the row-count dialog and passes the result on to AutoInc.
            if (dgv == null)
            {
                return;
            }
            // The returned count becomes manualNumCells, measured from the top selected row.
            int numLines = StartAddLineWindow();
            if (numLines > 0)
            {
                // Only a positive count triggers the numbering.
                AutoInc(dgv, numLines);
            }
        }

        /// <summary>
        /// Clear the values in the selected cells (CheckBox is set to false).
        /// </summary>
        public static void ClearSelectedCells(this DataGridView dgv)
        {
            // Clears every selected cell, choosing the cleared value by cell type.
            if (dgv == null)
            {
                return;
            }
            foreach (DataGridViewCell cell in dgv.SelectedCells)
            {
                // The check is on the exact runtime type, so only plain DataGridViewCheckBoxCell
                // instances receive false.
                if (cell.GetType() == typeof(DataGridViewCheckBoxCell))
                {
                    // Check box cells are set to false so they keep a boolean value instead of
                    // text.
                    cell.Value = false;
                }
                else
                {
                    // All other cells, including combo box cells, get an empty string.
                    cell.Value = "";
                }
            }
        }

        /// <summary>
        /// Deletes all lines with a selected cell.
        /// </summary>
        public static void DeleteSelectedLines(this DataGridView dgv)
        {
            // Removes the rows that hold selected cells, leaving the new-row placeholder in place.
            if (dgv == null)
            {
                return;
            }
            // countLines is 1 when the placeholder exists, so its index Rows.Count - 1 is excluded
            // below; without a placeholder any row can be removed.
            int countLines = dgv.AllowUserToAddRows ? 1 : 0;
            foreach (DataGridViewCell cell in dgv.SelectedCells)
            {
                // Negative row indexes are skipped, and so is the placeholder, which the grid does
                // not allow to be removed.
                if (cell.RowIndex != dgv.Rows.Count - countLines && cell.RowIndex >= 0)
                {
                    dgv.Rows.Remove(dgv.Rows[cell.RowIndex]);
                }
            }
        }

        /// <summary>
        /// Deletes all columns with selected cells.
        /// STRUCTURE CAN NOT BE RESTORED!
        /// </summary>
        public static void DeleteSelectedColumns(this DataGridView dgv)
        {
            // Removes every column that contains at least one selected cell.
            if (dgv == null)
            {
                return;
            }
            // Collects each column index once, however many of its cells are selected.
            List<int> lstRemoveColIndex = new List<int>();
            foreach (DataGridViewCell cell in dgv.SelectedCells)
            {
                if (!lstRemoveColIndex.Contains(cell.ColumnIndex))
                {
                    lstRemoveColIndex.Add(cell.ColumnIndex);
                }
            }
            // Remove from the highest index down, so the remaining indices stay valid
            lstRemoveColIndex.Sort();
            lstRemoveColIndex.Reverse();
            // Removal is done from the highest index down, so earlier removals do not shift the
            // indexes still waiting to be removed.
            foreach (int colIndex in lstRemoveColIndex)
            {
                dgv.Columns.RemoveAt(colIndex);
            }
        }


        /// <summary>
        /// Deletes all columns but not the keeped ones.
        /// STRUCTURE CAN NOT BE RESTORED!
        /// </summary>
        public static void DeleteColumns(this DataGridView dgv, List<string> notDelete, bool keyIsToolTip = true)
        {
            // Keeps only columns whose key text appears in notDelete; every other column is
            // removed.
            if (dgv == null)
            {
                return;
            }
            // A null list is treated as empty, so every column is removed.
            if (notDelete == null)
            {
                notDelete = new List<string>();
            }
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                // The key is the tooltip text by default, or the header text when keyIsToolTip is
                // false; the comparison is exact and case-sensitive.
                if (keyIsToolTip ? !notDelete.Contains(dgv.Columns[i].ToolTipText)
                    : !notDelete.Contains(dgv.Columns[i].HeaderText))
                {
                    dgv.Columns.RemoveAt(dgv.Columns[i].Index);
                    // After a removal the next column moves into position i, so the counter steps
                    // back to examine that position again.
                    i--;
                }
            }
        }

        /// <summary>
        /// Adds new column with Name=guid&ToolTipText=guid.
        /// </summary>
        public static void AddColumns(this DataGridView dgv)
        {
            // Appends one text column whose identity is a fresh GUID.
            if (dgv == null)
            {
                return;
            }
            // The "col" prefix plus a new GUID makes repeated calls produce distinct names.
            string s = "col" + Guid.NewGuid().ToString();
            // Columns.Add(name, headerText) gets the same string twice, so the Name and header
            // text are equal.
            dgv.Columns.Add(s, s);
        }

        /// <summary>
        /// Starts the 'FAddLines'-Window and returns the number of lines given by the user.
        /// </summary>
        private static int StartAddLineWindow()
        {
            // Returns 0 unless the dialog sets numLines.
            int numLines = 0;
            // The using block disposes the dialog once its value has been read.
            using (FAddLines fl = new FAddLines(false))
            {
                // ShowDialog is modal, so numLines is read only after the user closes the window.
                fl.ShowDialog();
                numLines = fl.numLines;
            }
            return numLines;
        }

        /// <summary>
        /// Adds the number of lines with initialized CheckBoxes.
        /// </summary>
        public static void AddLines(this DataGridView dgv)
        {
            // Asks for a row count, appends that many rows, sets their check box columns to false
            // and renumbers the index column.
            if (dgv == null)
            {
                return;
            }
            // Non-positive results leave the grid unchanged.
            int numLines = StartAddLineWindow();
            if (numLines > 0)
            {
                // Rows.Add with a count appends that many empty rows before any placeholder.
                dgv.Rows.Add(numLines);
                // Only the rows just added get false checkbox values. Older rows keep their
                // values. The new-row placeholder stays last, behind the added rows.
                dgv.InitializeCheckBoxValues(dgv.Rows.Count - numLines - (dgv.AllowUserToAddRows ? 1 : 0));
                // Renumbers the index column once after all new rows are in.
                dgv.UpdateIndexColumn();
            }
        }

        /// <summary>
        /// Zeilen von einem Index aus mit einer Column von FalscheCheckboxes initialisieren
        /// </summary>
        public static void InitializeCheckBoxValues(this DataGridView dgv, int fromRowIdx)
        {
            // No null check is made here, so dgv must not be null.
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // Only columns of exactly DataGridViewCheckBoxColumn type are initialized; derived
                // column types are skipped.
                if (col.GetType() == typeof(DataGridViewCheckBoxColumn))
                {
                    // Rows from fromRowIdx through the last row get false, so fromRowIdx must be
                    // non-negative.
                    for (int i = fromRowIdx; i < dgv.Rows.Count; i++)
                    {
                        dgv[col.Index, i].Value = false;
                    }
                }
            }
        }

        /// <summary>
        /// Swap the values under the selected cells. The line swaps with the upper one counted from the selected cell.
        /// </summary>
        public static void MoveLineUp(this DataGridView dgv)
        {
            // dgv must not be null here. The method moves the selected block of rows up by one,
            // which it does by moving the row just above the block to just below it.
            if (dgv.CurrentRow == null || dgv.CurrentRow.Index == 0)
            {
                return;
            }

            // minRowIndex starts at the last row, and maxRowIndex starts at 0, so any selected
            // cell tightens both bounds.
            int minRowIndex = dgv.Rows.Count - 1;
            int maxRowIndex = 0;
            foreach (DataGridViewCell cell in dgv.SelectedCells)
            {
                if (cell.RowIndex > maxRowIndex)
                {
                    maxRowIndex = cell.RowIndex;
                }
                if (cell.RowIndex < minRowIndex)
                {
                    minRowIndex = cell.RowIndex;
                }
            }
            // When the block already starts at the top row there is no row above to swap with.
            if (minRowIndex == 0)
            {
                return;
            }

            // The row above the block is the one that moves.
            DataGridViewRow upper = dgv.Rows[minRowIndex - 1];
            // Its values are copied as strings, so check box values become "True" or "False" text
            // and nulls become empty strings.
            string[] upperVals = new string[dgv.ColumnCount];
            for (int col = 0; col < dgv.ColumnCount; col++)
            {
                upperVals[col] = upper.Cells[col].Value == null ? "" : upper.Cells[col].Value.ToString();
            }
            // After this removal the selected block shifts up by one row.
            dgv.Rows.Remove(upper);
            // Inserting at the old maxRowIndex places the copied row right after the shifted
            // block. Example: with the block at rows 3 to 5, row 2 is removed, the block moves to
            // rows 2 to 4, and the copy lands at row 5.
            dgv.Rows.Insert(maxRowIndex, upperVals);
            // The index column is renumbered to match the new row order.
            dgv.UpdateIndexColumn();
        }

        /// <summary>
        /// Swap the values under the selected cells. The line swaps with the lower one counted from the selected cell.
        /// </summary>
        public static void MoveLineDown(this DataGridView dgv)
        {
            // dgv must not be null here. The method moves the selected block down by one, which it
            // does by moving the row just below the block to just above it.
            if (dgv.CurrentRow == null || dgv.CurrentRow.Index == dgv.Rows.Count - 1)
            {
                return;
            }

            // Same bound search as MoveLineUp over the selected cells.
            int minRowIndex = dgv.Rows.Count - 1;
            int maxRowIndex = 0;
            foreach (DataGridViewCell cell in dgv.SelectedCells)
            {
                if (cell.RowIndex > maxRowIndex)
                {
                    maxRowIndex = cell.RowIndex;
                }
                if (cell.RowIndex < minRowIndex)
                {
                    minRowIndex = cell.RowIndex;
                }
            }
            // The method does nothing when the block already ends at the last row or when the next
            // row is the new-row placeholder.
            if (maxRowIndex == dgv.Rows.Count - 1 || dgv.Rows[maxRowIndex + 1].IsNewRow)
            {
                return;
            }

            // The row below the block is the one that moves.
            DataGridViewRow lower = dgv.Rows[maxRowIndex + 1];
            string[] lowerVals = new string[dgv.ColumnCount];
            for (int col = 0; col < dgv.ColumnCount; col++)
            {
                lowerVals[col] = lower.Cells[col].Value == null ? "" : lower.Cells[col].Value.ToString();
            }
            // Removing it leaves the block in place, because the removed row lies after the block.
            dgv.Rows.Remove(lower);
            // Inserting at minRowIndex pushes the block down by one. Example: with the block at
            // rows 3 to 5, row 6 is reinserted at 3 and the block becomes rows 4 to 6.
            dgv.Rows.Insert(minRowIndex, lowerVals);
            // Renumbering keeps the index column in row order after the swap.
            dgv.UpdateIndexColumn();
        }

        /// <summary>
        /// Copies the array  of values from the first selected line without CheckBox-Cells.
        /// </summary>
        public static string[] CopySelectedLine(this DataGridView dgv)
        {
            // Returns null for a null grid or when nothing is selected.
            if (dgv == null)
            {
                return null;
            }
            int rowIdx;
            // Fully selected rows take priority; their first entry decides the row.
            if (dgv.SelectedRows.Count > 0)
            {
                rowIdx = dgv.SelectedRows[0].Index;
            }
            else if (dgv.SelectedCells.Count > 0)
            {
                // Otherwise the row of whichever cell SelectedCells lists first is used.
                rowIdx = dgv.SelectedCells[0].RowIndex;
            }
            else
            {
                return null;
            }
            // The row is read by its index in dgv.Rows.
            DataGridViewRow lowerRow = dgv.Rows[rowIdx];
            string[] lowerVals = new string[dgv.ColumnCount];
            // One string per column in column-index order; null values become empty strings.
            for (int col = 0; col < dgv.ColumnCount; col++)
            {
                lowerVals[col] = lowerRow.Cells[col].Value == null ? "" : lowerRow.Cells[col].Value.ToString();
            }
            return lowerVals;
        }
        #endregion


        /// <summary>
        /// Visible is set based on empty column or not.
        /// </summary>
        public static void ShowHideEmptyColumns(this DataGridView dgv, bool hide)
        {
            // Shows or hides columns depending on whether they hold any non-empty text.
            if (dgv == null)
            {
                return;
            }

            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // In hide mode each column is first made invisible and then shown again if any row
                // holds text.
                if (hide)
                {
                    col.Visible = false;
                    // All rows are scanned, including a new-row placeholder if present.
                    foreach (DataGridViewRow row in dgv.Rows)
                    {
                        object cellVal = dgv[col.Index, row.Index].Value;
                        // Only a value whose text is non-empty counts; null and "" leave the
                        // column hidden.
                        if (cellVal != null && !string.IsNullOrEmpty(cellVal.ToString()))
                        {
                            col.Visible = true;
                            break;
                        }
                    }
                }
                else
                {
                    // With hide false every column becomes visible, including columns that were
                    // hidden for other reasons.
                    col.Visible = true;
                }
            }
        }

        /// <summary>
        /// Type of value is ComboBox
        /// </summary>
        public static bool IsComboBox(this DataGridViewCell cell)
        {
            // A null cell is simply reported as not being a combo box.
            if (cell == null)
            {
                return false;
            }
            // Exact type comparison, so subclasses of DataGridViewComboBoxCell return false.
            return cell.GetType() == typeof(DataGridViewComboBoxCell);
        }

        /// <summary>
        /// Columns with name 'Index' is updated for complete dgv.
        /// </summary>
        public static void UpdateIndexColumn(this DataGridView dgv)
        {
            // Writes consecutive numbers into the column whose header reads "Index".
            if (dgv == null)
            {
                return;
            }
            // The lookup uses header text (isToolTip false) without case sensitivity, so "index"
            // or "INDEX" also match; the column Name plays no part.
            int idx = dgv.GetColumnIndexEquals("Index", false, false);
            // Without such a column the grid stays unchanged.
            if (idx == -1)
            {
                return;
            }
            // Numbering is 1-based: three data rows receive 1, 2 and 3.
            int num = 1;
            // rowCount is the index of the new-row placeholder when one is shown.
            int rowCount = dgv.AllowUserToAddRows ? dgv.Rows.Count - 1 : dgv.Rows.Count;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // The loop stops at the placeholder, so it never receives a number.
                if (row.Index == rowCount)
                {
                    return;
                }
                // The number is stored as an int, not as text.
                row.Cells[idx].Value = num;
                num++;
            }
        }

        /// <summary>
        /// Get the column index by compare the value with full text.
        /// (not Name is used, if 'isToolTip' == true).
        /// Default uses the 'ToolTipText' as string and case sensitive.
        /// </summary>
        public static int GetColumnIndexEquals(this DataGridView dgv, string text, bool isToolTip = true, bool caseSensitive = true)
        {
            // A null grid or null text returns -1, the same as no match.
            if (dgv == null || text == null)
            {
                return -1;
            }

            // Without case sensitivity both sides are lowered with ToLower, which uses the current
            // culture.
            string s = caseSensitive ? text : text.ToLower();
            string m = "";
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // The compared text is the tooltip by default or the header text; the column Name
                // is not used.
                m = isToolTip ? col.ToolTipText : col.HeaderText;
                if (!caseSensitive)
                {
                    m = m.ToLower();
                }
                // string.Equals compares ordinally, so only exact text matches (after the optional
                // lowering) count.
                if (m.Equals(s))
                {
                    return col.Index;
                }
            }
            // -1 signals that no column matched; otherwise the first match in collection order is
            // returned.
            return -1;
        }


        /// <summary>
        /// Get the column index by compare the value with searched text start.
        /// (not Name is used, if 'isToolTip' == true).
        /// Default uses the 'ToolTipText' as string and case sensitive.
        /// </summary>
        public static int GetColumnIndexStartsWith(this DataGridView dgv, string text, bool isToolTip = true, bool caseSensitive = true)
        {
            // Same contract as GetColumnIndexEquals, but it matches on a prefix.
            if (dgv == null || text == null)
            {
                return -1;
            }

            // Lowering happens on both sides when caseSensitive is false.
            string s = caseSensitive ? text : text.ToLower();
            string m = "";
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                m = isToolTip ? col.ToolTipText : col.HeaderText;
                if (!caseSensitive)
                {
                    m = m.ToLower();
                }
                // string.StartsWith(string) compares culture-sensitively; an empty search text
                // matches the first column.
                if (m.StartsWith(s))
                {
                    return col.Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Get the column index by compare the value with searched text contains.
        /// (not Name is used, if 'isToolTip' == true).
        /// Default uses the 'ToolTipText' as string and case sensitive.
        /// </summary>
        public static int GetColumnIndexContains(this DataGridView dgv, string text, bool isToolTip = true, bool caseSensitive = true)
        {
            // Same contract as GetColumnIndexEquals, but it matches on a substring.
            if (dgv == null || text == null)
            {
                return -1;
            }

            string s = caseSensitive ? text : text.ToLower();
            string m = "";
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                m = isToolTip ? col.ToolTipText : col.HeaderText;
                if (!caseSensitive)
                {
                    m = m.ToLower();
                }
                // string.Contains compares ordinally; an empty search text matches the first
                // column.
                if (m.Contains(s))
                {
                    return col.Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Add the values to the item list of a DataGridViewComboBoxCell.
        /// </summary>
        public static void AddComboBoxCellItems(this DataGridView dgv, List<string> values, int colIndex, int rowIndex)
        {
            // Adds the strings to a combo box cell's own item list, skipping ones it already has.
            if (dgv == null || values == null)
            {
                return;
            }
            // If the cell at these coordinates is not a combo box cell, or the indexes are out of
            // range, the exception is caught and nothing is added.
            try
            {
                DataGridViewComboBoxCell cmb = (DataGridViewComboBoxCell)dgv[colIndex, rowIndex];
                foreach (string val in values)
                {
                    // Contains compares strings by value, so each value appears only once even if
                    // it occurs several times in the list or was already present.
                    if (!cmb.Items.Contains(val))
                    {
                        cmb.Items.Add(val);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Add a DataGridViewComboBoxCell to a cell.
        /// </summary>
        public static void AddComboBoxCell(this DataGridView dgv, int colIndex, int rowIndex)
        {
            // Replaces the cell at the given position with a new combo box cell.
            if (dgv == null)
            {
                return;
            }
            using (DataGridViewComboBoxCell com = new DataGridViewComboBoxCell())
            {
                // DropDownButton shows the drop-down arrow only while the cell is being edited.
                com.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                com.FlatStyle = FlatStyle.Flat;
                // Assigning through the indexer swaps the cell object at that position.
                dgv[colIndex, rowIndex] = com;
            }
        }

        /// <summary>
        /// Search the dgv for the first row index with the specific value in the given column index.
        /// </summary>
        public static int FindFirstRowIndexInColumnByValue(this DataGridView dgv, int colIndex, string value)
        {
            // Returns the first row, top to bottom, whose cell in colIndex has exactly this text,
            // or -1.
            if (dgv == null)
            {
                return -1;
            }
            // All rows are scanned, including a new-row placeholder.
            foreach (DataGridViewRow r in dgv.Rows)
            {
                // Null cells never match; other values are compared by their ToString text with
                // ordinal string equality.
                if (r.Cells[colIndex].Value != null && r.Cells[colIndex].Value.ToString() == value)
                {
                    return r.Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// If the dgv has the given value in the specific column index.
        /// </summary>
        public static bool HasColumnThisValue(this DataGridView dgv, int colIndex, string value)
        {
            // Relies on FindFirstRowIndexInColumnByValue returning -1 for a null grid or no match.
            return dgv.FindFirstRowIndexInColumnByValue(colIndex, value) >= 0;
        }

        /// <summary>
        /// Transform one row to a Dictionary.
        /// </summary>
        public static Dictionary<string, string> RowToDictionary(this DataGridView dgv, int rowIndex, bool keyIsToolTip,
            bool skipEmpty, bool skipNotVisible = false)
        {
            // Builds a key-to-text map for one row, keyed by the tooltip or header text of each
            // column.
            if (dgv == null)
            {
                return null;
            }

            // A fresh dictionary is returned on every call.
            Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
            string text;
            object cellVal;
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                // The condition amounts to skipping hidden columns only when skipNotVisible is
                // true.
                if (skipNotVisible && (!skipNotVisible || !column.Visible))
                {
                    continue;
                }
                // The column's tooltip or header text becomes the dictionary key.
                text = keyIsToolTip ? column.ToolTipText : column.HeaderText;
                cellVal = dgv[column.Index, rowIndex].Value;
                // Null values become empty strings, so empty and null cells are treated alike.
                string val = cellVal != null ? cellVal.ToString() : "";
                // With skipEmpty, empty values are left out of the map rather than stored as "".
                if (!skipEmpty || !string.IsNullOrEmpty(val))
                {
                    // Dictionary.Add throws on a duplicate key, so the key texts of the included
                    // columns must be distinct.
                    keyValuePairs.Add(text, val);
                }
            }
            return keyValuePairs;
        }

        #region Dictionary-Methods

        /// <summary>
        /// Transform dgv to a Dictionary.
        /// </summary>
        public static Dictionary<int, Dictionary<string, string>> ToDictionary(this DataGridView dgv, 
            bool keyIsToolTip = true, bool skipEmpty = true)
        {
            // Converts every data row into its key-to-text map, keyed by row index.
            if (dgv == null)
            {
                return null;
            }

            // Outer keys are grid row indexes 0, 1, 2 and so on.
            Dictionary<int, Dictionary<string, string>> dict = new Dictionary<int, Dictionary<string, string>>();
            // The placeholder row index is computed so it can be left out.
            int rowCountWithoutNew = dgv.AllowUserToAddRows ? dgv.Rows.Count - 1 : dgv.Rows.Count;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Stops at the placeholder; without one, every row is converted.
                if (row.Index == rowCountWithoutNew)
                {
                    break;
                }
                // Hidden columns are included, since skipNotVisible keeps its default false.
                Dictionary<string, string> lineValues = dgv.RowToDictionary(row.Index, keyIsToolTip, skipEmpty);
                // Example: two data rows become keys 0 and 1, each holding the non-empty values of
                // that row.
                dict.Add(row.Index, lineValues);
            }
            return dict;
        }
        
        /// <summary>
        /// Clear all and reloads the rows.
        /// Index-Roll is getting fixed, if updateIndex is true.
        /// </summary>
        public static void FromDictionary(this DataGridView dgv, Dictionary<int, Dictionary<string, string>> dic, 
            bool keyIsToolTip = true, bool updateIndex = true)
        {
            // Rebuilds the grid rows from an outer dictionary of row maps, matching inner keys to
            // columns.
            if (dgv == null)
            {
                return;
            }
            // All existing rows are removed first, so a null dictionary leaves the grid empty.
            dgv.Rows.Clear();
            int curRow = 0;
            int curCol = 0;
            // A null dictionary skips the loading step, though updateIndex still applies.
            if (dic != null)
            {
                Dictionary<string, string> actInfo;
                // Rows are appended in the dictionary's enumeration order; the outer key values
                // are not used as row positions.
                foreach (int key in dic.Keys)
                {
                    actInfo = dic[key];
                    // Rows.Add places the new row before any placeholder, so its index equals
                    // curRow.
                    dgv.Rows.Add();
                    foreach (string k in actInfo.Keys)
                    {
                        // Each inner key goes to the first column whose tooltip or header text
                        // equals it exactly.
                        foreach (DataGridViewColumn col in dgv.Columns)
                        {
                            if (keyIsToolTip ? col.ToolTipText == k : col.HeaderText == k)
                            {
                                curCol = col.Index;
                                // Values are written as strings; keys without a matching column
                                // are ignored.
                                dgv[curCol, curRow].Value = actInfo[k];
                                break;
                            }
                        }
                    }
                    // curRow follows the row just added, keeping writes aligned with the new rows.
                    curRow++;
                }
            }
            // Renumbering runs after all rows exist, so the index column reflects the loaded
            // order.
            if (updateIndex)
            {
                dgv.UpdateIndexColumn();
            }
        }

        #endregion

        /// <summary>
        /// Uses the text value of the list to set the entries to given dgv.
        /// </summary>
        public static void FromList(this DataGridView dgv, List<string[]> l)
        {
            // Replaces all rows with one row per string array, filling columns in index order.
            if (dgv == null)
            {
                return;
            }
            // Existing rows are cleared first.
            dgv.Rows.Clear();
            // The list must not be null, since it is enumerated directly.
            foreach (string[] arr in l)
            {

                // Each array's entries fill the row's cells from the first column onward.
                dgv.Rows.Add(arr);
            }
        }

        #region Marking DataGridView

        /// <summary>
        /// Remove all markings.
        /// </summary>
        public static void UnmarkAll(this DataGridView dgv)
        {
            // An empty search text turns every cell's foreground black, which removes search
            // highlights and red or black markings alike.
            dgv.MarkSearchedCells("", true);
        }

        /// <summary>
        /// Marks the Columns and Cells with the value of the colorSelect by the found value.
        /// Marks only if 'findValue' is not null or empty.
        /// </summary>
        public static void MarkSearchedCells(this DataGridView dgv, string findValue, bool isToolTip = true)
        {
            // Highlights cells whose text contains the search text, and whole columns whose key
            // text contains it, using colorSelect.
            if (dgv == null)
            {
                return;
            }
            // The selection is cleared so the selection colours do not cover the marked cells.
            dgv.ClearSelection();
            object cellVal;
            // Matching is case-insensitive: the search text is lowered once here and each cell
            // text is lowered below.
            string sFound = findValue == null ? "" : findValue.ToLower();
            // Surrounding spaces are trimmed, so " ab " searches for "ab".
            sFound = sFound.Trim();

            // Every cell is visited, so every earlier foreground colour is overwritten by either
            // colorSelect or black.
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    cellVal = dgv[col.Index, row.Index].Value;
                    // Null cells and an empty search text both reset the cell to black.
                    if (cellVal != null && !string.IsNullOrEmpty(sFound))
                    {
                        // Example: the search "ab" matches a cell holding "xAbc".
                        if (cellVal.ToString().ToLower().Contains(sFound))
                        {
                            dgv[col.Index, row.Index].Style.ForeColor = colorSelect;
                        }
                        else
                        {
                            // Cells that do not match are set back to black, so earlier highlights
                            // disappear.
                            dgv[col.Index, row.Index].Style.ForeColor = Color.Black;
                        }
                    }
                    else
                    {
                        dgv[col.Index, row.Index].Style.ForeColor = Color.Black;
                    }
                }
                // Column matching runs only for a non-empty search text.
                if (!string.IsNullOrEmpty(sFound))
                {
                    // The tooltip text is checked by default, or the header text when isToolTip is
                    // false.
                    if (isToolTip ? col.ToolTipText.ToLower().Contains(sFound) : col.HeaderText.ToLower().Contains(sFound))
                    {
                        foreach (DataGridViewRow row in dgv.Rows)
                        {
                            // When the column key matches, every cell of the column is
                            // highlighted, including cells that were just set to black.
                            dgv[col.Index, row.Index].Style.ForeColor = colorSelect;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mark one cell as a bad one.
        /// </summary>
        public static void MarkAsBadCell(this DataGridView dgv, int colIdx, int rowIdx)
        {
            // Sets the cell's foreground to red; the cell indexes must be valid.
            if (dgv == null)
            {
                return;
            }
            // Uses the same ForeColor as search marking, so a later MarkSearchedCells call resets
            // it.
            dgv[colIdx, rowIdx].Style.ForeColor = Color.Red;
        }

        /// <summary>
        /// Mark one cell as a good one.
        /// </summary>
        public static void MarkAsGoodCell(this DataGridView dgv, int colIdx, int rowIdx)
        {
            if (dgv == null)
            {
                return;
            }
            // Black is also the colour used for unmarked cells by the search marking.
            dgv[colIdx, rowIdx].Style.ForeColor = Color.Black;
        }

        /// <summary>
        /// Marks the given column in the given range of rows bold.
        /// </summary>
        public static void MarkBold(this DataGridView dgv, int colIdx, int count, int startIndex = 0, float fontSize = 8.0f)
        {
            // Sets a bold sans-serif font on one column over a range of rows.
            if (dgv == null)
            {
                return;
            }
            // Layout is suspended while many cell styles change and resumed afterwards.
            dgv.SuspendLayout();
            // count is the exclusive end row index, not a number of rows: startIndex 2 with count
            // 5 styles rows 2, 3 and 4.
            for (int i = startIndex; i < count; i++)
            {
                // Indexes past the last row are skipped.
                if (i < dgv.Rows.Count)
                {
                    // A new Font object is created for each cell.
                    dgv[colIdx, i].Style.Font = new Font(FontFamily.GenericSansSerif, fontSize, FontStyle.Bold);
                }
            }
            dgv.ResumeLayout();
        }

        /// <summary>
        /// Marks one cell bold. DEVELOPMENT WARNING: This method don't calles dgv.SuspendLayout();
        /// </summary>
        public static void MarkBoldCell(this DataGridView dgv, int colIdx, int rowIdx, float fontSize = 8.0f)
        {
            // Out-of-range rows are ignored; colIdx is checked only against the upper bound.
            if (colIdx < dgv.ColumnCount && rowIdx >= 0 && rowIdx < dgv.RowCount)
            {
                dgv[colIdx, rowIdx].Style.Font = new Font(FontFamily.GenericSansSerif, fontSize, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Mark the cell background color. DEVELOPMENT WARNING: This method don't calles dgv.SuspendLayout();
        /// </summary>
        public static void MarkColorCell(this DataGridView dgv, int colIdx, int rowIdx, Color color)
        {
            // Sets only the background; the foreground used by the search marking stays as it is.
            if (colIdx < dgv.ColumnCount && rowIdx >= 0 && rowIdx < dgv.RowCount)
            {
                // The colour is stored in the cell's own style, so it overrides the grid's default
                // style for this cell.
                dgv[colIdx, rowIdx].Style.BackColor = color;
            }
        }

        /// <summary>
        /// Set FontStyle of cell. DEVELOPMENT WARNING: This method don't calles dgv.SuspendLayout();
        /// </summary>
        public static void SetFontStyle(this DataGridView dgv, int colIdx, int rowIdx, FontStyle style)
        {
            // Changes only the style flags of the cell font.
            if (colIdx < dgv.ColumnCount && rowIdx >= 0 && rowIdx < dgv.RowCount)
            {
                // Family and size come from the grid's default cell style, which must have a font.
                dgv[colIdx, rowIdx].Style.Font = new Font(dgv.DefaultCellStyle.Font.FontFamily,
                    dgv.DefaultCellStyle.Font.Size, style);
            }
        }
        #endregion

        /// <summary>
        /// Common KeyEvents which is used in both related forms.
        /// </summary>
        public static void PerformKeyEvents(this DataGridView dgv, KeyEventArgs e)
        {
            // Maps key events to grid operations. With Ctrl: C copy, V or Insert paste, X cut, E
            // add rows, Delete clear, L delete rows, OemQuestion AutoFill, Oemplus AutoInc,
            // NumPad8 move up and NumPad2 move down. Delete alone clears.
            if (dgv == null || e == null)
            {
                return;
            }
            // Every Ctrl shortcut checks only KeyCode, so extra Shift or Alt presses still trigger
            // it.
            if (e.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    // Copy selected cells to the clipboard.
                    dgv.Copy();
                }
                else if (e.KeyCode == Keys.V || e.KeyCode == Keys.Insert)
                {
                    // Ctrl+Insert is handled as paste here.
                    dgv.Paste();
                }
                else if (e.KeyCode == Keys.X)
                {
                    // Cut copies and then clears the selected cells.
                    dgv.Cut();
                }
                else if (e.KeyCode == Keys.E)
                {
                    // AddLines opens the modal row-count dialog.
                    dgv.AddLines();
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    // Ctrl+Delete clears cell values; rows remain.
                    dgv.ClearSelectedCells();
                }
                else if (e.KeyCode == Keys.L)
                {
                    // Removes every row that has a selected cell.
                    dgv.DeleteSelectedLines();
                }
                else if (e.KeyCode == Keys.OemQuestion)
                {
                    // Fills the selection with each column's top value, with no count dialog.
                    dgv.AutoFill();
                }
                else if (e.KeyCode == Keys.Oemplus)
                {
                    // Numbers the selection downward from each column's top value.
                    dgv.AutoInc();
                }
                else if (e.KeyCode == Keys.NumPad8)
                {
                    // Moves the selected block up one row.
                    dgv.MoveLineUp();
                }
                else if (e.KeyCode == Keys.NumPad2)
                {
                    // Moves the selected block down one row.
                    dgv.MoveLineDown();
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Plain Delete also clears the selected cells, the same as Ctrl+Delete.
                dgv.ClearSelectedCells();
            }
        }


        #region Select-Methods

        /// <summary>
        /// Transform one row to a string.
        /// </summary>
        public static string RowToString(this DataGridView dgv, int rowIdx)
        {
            // Builds one semicolon-separated text line from a single row.
            if (dgv == null)
            {
                return null;
            }

            // An out-of-range row gives an empty string, while a null grid gives null.
            StringBuilder builder = new StringBuilder();
            // Only the upper bound is checked; rowIdx must not be negative.
            if (dgv.Rows.Count > rowIdx)
            {
                object cellVal;
                foreach (DataGridViewColumn col in dgv.Columns)
                {
                    // All columns are written in index order, including hidden ones.
                    cellVal = dgv[col.Index, rowIdx].Value;
                    if (cellVal != null)
                    {
                        // Each value is passed through RemoveCRLFTAB before it is written.
                        string s = cellVal.ToString().RemoveCRLFTAB();
                        // Semicolons inside a value become commas, so the number of fields per
                        // line stays constant.
                        if (s.Contains(';'))
                        {
                            s = s.Replace(';', ',');
                        }
                        builder.Append(s);
                    }
                    // Every field, including the last one, is followed by a semicolon; null cells
                    // produce an empty field.
                    builder.Append(";");
                }
                // Example: the values "a;b", null and "c" produce "a,b;;c;\r\n".
                builder.Append("\r\n");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Transform from csv to the dgv.
        /// </summary>
        public static void FromCSV(this DataGridView dgv, string filePath, bool withoutHeader = false)
        {
            // Replaces the rows with the lines of a semicolon-separated file; a null grid or empty
            // path does nothing.
            if (!string.IsNullOrEmpty(filePath) && dgv != null)
            {
                // Lines come from FileIO.ReadLinesUTF.
                List<string> l = FileIO.ReadLinesUTF(filePath);
                // Rows are cleared only after the file has been read.
                dgv.Rows.Clear();
                // Each row gets exactly as many fields as the grid has columns.
                int listLen = dgv.Columns.Count;
                foreach (string split in l)
                {
                    // withoutHeader skips just the first line: it is reset after that line is
                    // skipped.
                    if (withoutHeader)
                    {
                        withoutHeader = false;
                        continue;
                    }
                    // Splitting keeps empty fields, so ";;" yields three fields.
                    string[] s = split.Split(new string[] { ";" }, StringSplitOptions.None);
                    // Lines whose field count matches the column count are added as they are.
                    if (s.Length == listLen)
                    {
                        dgv.Rows.Add(s);
                    }
                    else
                    {
                        // Other lines are padded or cut to the column count. With three columns,
                        // "a;b" becomes a, b and an empty field, and "a;b;c;", as written by
                        // ToCSVString, loses its trailing empty field.
                        List<string> l2 = new List<string>();
                        for (int n = 0; n < listLen; n++)
                        {
                            if (s.Length > n)
                            {
                                l2.Add(s[n]);
                            }
                            else
                            {
                                l2.Add("");
                            }
                        }
                        // An empty line becomes a row of empty cells.
                        dgv.Rows.Add(l2.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Csv-format = ';'as separator and use of '\r\n' zu trennen.
        /// </summary>
        public static string ToCSVString(this DataGridView dgv, bool keyIsToolTip = true)
        {
            // Exports the grid as CSV text with a header line, leaving out columns that hold no
            // text.
            if (dgv == null)
            {
                return null;
            }
            // Columns without any text are hidden so that the export below includes only columns
            // with content.
            dgv.ShowHideEmptyColumns(true);

            // Column visibility now depends only on content, so columns that were hidden before
            // but hold text are exported.
            StringBuilder builder = new StringBuilder();
            object cellVal;
            // The header line uses tooltip or header text, each followed by a semicolon.
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.Visible)
                {
                    if (keyIsToolTip)
                    {
                        builder.Append(dgv.Columns[col.Index].ToolTipText);
                    }
                    else
                    {
                        builder.Append(dgv.Columns[col.Index].HeaderText);
                    }
                    builder.Append(";");
                }
            }
            // Header and data lines end with CRLF.
            builder.Append("\r\n");
            // The new-row placeholder index is computed so it can be left out.
            int rowCountWithoutNew = dgv.AllowUserToAddRows ? dgv.Rows.Count - 1 : dgv.Rows.Count;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // The export stops at the placeholder.
                if (row.Index == rowCountWithoutNew)
                {
                    break;
                }
                foreach (DataGridViewColumn col in dgv.Columns)
                {
                    if (col.Visible)
                    {
                        cellVal = dgv[col.Index, row.Index].Value;
                        if (cellVal != null)
                        {
                            // Values are passed through RemoveCRLFTAB so a single value cannot
                            // break a line.
                            string s = cellVal.ToString().RemoveCRLFTAB();
                            if (s.Contains(';'))
                            {
                                s = s.Replace(';', ',');
                            }
                            builder.Append(s);
                        }
                        // Each visible field ends with a semicolon, matching the layout that
                        // FromCSV reads back.
                        builder.Append(";");
                    }
                }
                builder.Append("\r\n");
            }

            // Afterwards every column is made visible, whatever its visibility was before the
            // call.
            dgv.ShowHideEmptyColumns(false);
            return builder.ToString();
        }

        /// <summary>
        /// Count the same cells by given column and object.
        /// </summary>
        public static int CountSameValues(this DataGridView dgv, int colIndex, object value)
        {
            // Counts the cells in one column whose text equals the text of the given value.
            if (dgv == null)
            {
                return 0;
            }
            // A negative column index or a null value gives 0.
            int count = 0;
            // Empty cells are never counted.
            if (colIndex >= 0 && value != null)
            {
                // The value is compared by its ToString text, so the int 5 matches both the text
                // "5" and the int 5 in cells.
                string text = value.ToString();
                object cellVal;
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    // Every row is checked, including a new-row placeholder.
                    cellVal = row.Cells[colIndex].Value;
                    // The comparison is an exact, case-sensitive string comparison.
                    if (cellVal != null && !string.IsNullOrEmpty(cellVal.ToString()) && cellVal.ToString() == text)
                    {
                        count++;
                    }
                }
            }
            return count;
        }
        #endregion

        #region Chart-Legend

        /// <summary>
        /// Creates a DataGridView-Legend for given chart, which can edit (de-)activated Series,
        /// the color and its marker form.
        /// All attributes are reset, so only use it if you want a new view.
        /// The idea is to make it visible when the legend of the chart is not visible.
        /// </summary>
        public static void CreateLegend(this DataGridView dgv, Chart chart, bool reversed = false)
        {
            // Builds a four-column legend from the chart's series: colour button, Show check box,
            // legend text and marker form. E_Legend_CellContentClick relies on this column order.
            if (dgv == null || chart == null)
            {
                return;
            }
            // Rows and columns are removed, so any earlier layout, sizes and values are lost.
            dgv.Rows.Clear();
            // Columns are rebuilt below in a fixed order, at positions 0 to 3.
            dgv.Columns.Clear();
            // Color-Column:
            using (DataGridViewButtonColumn colColor = new DataGridViewButtonColumn())
            {
                // A GUID suffix keeps the column names unique across repeated calls.
                colColor.Name = "Color" + Guid.NewGuid().ToString();
                colColor.FlatStyle = FlatStyle.Flat;
                colColor.HeaderText = "Color";
                colColor.Width = 25;
                colColor.Resizable = DataGridViewTriState.False;
                colColor.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgv.Columns.Add(colColor);
            }
            // Enabled-Column:
            using (DataGridViewCheckBoxColumn colShow = new DataGridViewCheckBoxColumn())
            {
                // Column 1 shows each series' Enabled flag.
                colShow.Name = "Show" + Guid.NewGuid().ToString();
                colShow.HeaderText = "Show";
                colShow.Width = 25;
                colShow.Resizable = DataGridViewTriState.False;
                colShow.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgv.Columns.Add(colShow);
            }
            // Text-Column:
            using (DataGridViewTextBoxColumn colText = new DataGridViewTextBoxColumn())
            {
                // Column 2 holds the legend text, which the click handler uses to find the series
                // again.
                colText.Name = "Text" + Guid.NewGuid().ToString();
                colText.HeaderText = "Text";
                colText.Width = 80;
                colText.Resizable = DataGridViewTriState.False;
                colText.SortMode = DataGridViewColumnSortMode.NotSortable;
                // The text column is read-only so the series key cannot be edited.
                colText.ReadOnly = true;
                dgv.Columns.Add(colText);
            }
            // Form-Column:
            using (DataGridViewComboBoxColumn colForm = new DataGridViewComboBoxColumn())
            {
                colForm.Name = "Form" + Guid.NewGuid().ToString();
                // The cell value written below is the MarkerStyle enum name, so it has to be one
                // of these items for the combo cell to show it.
                colForm.Items.AddRange(new object[]{
                    "Circle",
                    "Cross",
                    "Diamond",
                    "None",
                    "Triangle",
                    "Square",
                    "Star10",
                    "Star4",
                    "Star5",
                    "Star6"
                });
                colForm.HeaderText = "Form";
                colForm.Width = 65;
                colForm.Resizable = DataGridViewTriState.False;
                colForm.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgv.Columns.Add(colForm);
            }

            // Rows:
            int rowIndex;
            // Each series produces at most one row.
            foreach (Series se in chart.Series)
            {
                // Series hidden from the chart legend are left out here too.
                if (!se.IsVisibleInLegend)
                {
                    continue;
                }
                // In reversed mode each row is inserted at the top, so the last series appears
                // first.
                if (reversed)
                {
                    // Rows.Insert(index, count) inserts one empty row at the top.
                    dgv.Rows.Insert(0, 1);
                    rowIndex = 0;
                }
                else
                {
                    // In normal order the row is appended.
                    dgv.Rows.Add();
                    rowIndex = dgv.Rows.Count - 1;
                }
                // The series colour is shown as the button cell's background.
                dgv[0, rowIndex].Style.BackColor = se.Color;
                // The check box starts with the series' current Enabled state.
                dgv[1, rowIndex].Value = se.Enabled;
                // The legend text is stored as the key to find the series in later clicks; series
                // that share a text are all affected by those clicks.
                dgv[2, rowIndex].Value = se.LegendText;
                // Enum.GetName turns the marker style into its name, such as "Circle".
                dgv[3, rowIndex].Value = Enum.GetName(typeof(MarkerStyle), se.MarkerStyle);
            }

            // The grid is sized to its content, with the noSpace reduction applied.
            dgv.E_Resize(true);
            // When at least one series row exists, the Show cell of the first row becomes current.
            if (dgv.Columns.Count > 1 && chart.Series.Count > 0 && dgv.Rows.Count > 0)
            {
                dgv.CurrentCell = dgv[1, 0];
            }
        }

        /// <summary>
        /// Shows a message box with the current cell value.
        /// </summary>
        public static void E_CurrentCell_Show(this DataGridView dgv)
        {
            // Shows the current cell's text in an information box; nothing happens for a null
            // value.
            if (dgv != null && dgv.CurrentCell != null && dgv.CurrentCell.Value != null)
            {
                // The message box is modal and only displays the value.
                MessageBox.Show(dgv.CurrentCell.Value.ToString(), "Cell-Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Currentcell-Event. Sets the value to its new one.
        /// </summary>
        public static void E_CurrentCell_ConfirmDirtyState_ComboBox(this DataGridView dgv)
        {
            // Meant for the current cell's events; it does nothing without a current cell.
            if (dgv == null || dgv.CurrentCell == null)
            {
                return;
            }
            // This properly updates the value of the cell, which is necessary in order to save the cell's value.
            if (dgv.CurrentCell.GetType() == typeof(DataGridViewComboBoxCell) &&
                dgv.CurrentCell.EditedFormattedValue.ToString() != dgv.CurrentCell.FormattedValue.ToString())
            {
                // The text shown in the combo editor is written into Value, so it becomes the
                // stored value immediately.
                dgv.CurrentCell.Value = dgv.CurrentCell.EditedFormattedValue.ToString();
                // EndEdit commits the change and leaves edit mode.
                dgv.EndEdit();
            }
        }

        /// <summary>
        /// Currentcell-Event. Starts the editing.
        /// </summary>
        public static void E_CurrentCell_OneClickEdit(this DataGridView dgv)
        {
            // Entering edit mode on the current cell and we proceed to open the drop down,
            if (dgv != null && dgv.CurrentCell != null)
            {
                // Read-only cells are not put into edit mode.
                if (!dgv.CurrentCell.ReadOnly)
                {
                    // BeginEdit(true) starts editing with the cell's content selected.
                    dgv.BeginEdit(true);
                    // For combo box cells the editing control is a ComboBox, which is opened next.
                    if (dgv.CurrentCell.GetType() == typeof(DataGridViewComboBoxCell)
                        && dgv.CurrentCell is DataGridViewComboBoxCell)
                    {
                        // The as cast yields null if the editing control is not a ComboBox.
                        System.Windows.Forms.ComboBox comboBox = dgv.EditingControl as System.Windows.Forms.ComboBox;
                        if (comboBox != null)
                        {
                            // Opening the list means one click both selects the cell and shows the
                            // choices.
                            comboBox.DroppedDown = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resize the heigh to minimum.
        /// </summary>
        public static void E_ResizeHeigh(this DataGridView dgv)
        {
            // Sets the grid height to fit all rows, limited by the parent's height.
            if (dgv == null)
            {
                return;
            }
            // 28 pixels are added to the total height of all rows (DataGridViewElementStates.None
            // counts every row) to make room for the header.
            int numHeigh = 28 + dgv.Rows.GetRowsHeight(DataGridViewElementStates.None);
            // The height is capped at the parent height minus 18. Example: five rows of 22 pixels
            // give 138, and a parent of 120 limits it to 102.
            if (dgv.Parent != null && numHeigh > dgv.Parent.Height - 18)
            {
                numHeigh = dgv.Parent.Height - 18;
            }
            // The width stays as it is.
            dgv.Size = new Size(dgv.Width, numHeigh);
        }

        /// <summary>
        /// Resize the heigh to full content. ParentsMode is given by Parameter minimal. If true, only one content is visible.
        /// Width is not taken into account.
        /// </summary>
        public static void E_ResizeHeigh(this DataGridView dgv, Control parent, bool minimal = false)
        {
            // Makes the grid visible and sets a height that shows either all visible rows or only
            // the first row.
            if (dgv == null)
            {
                return;
            }
            // The grid is made visible before any size is calculated.
            dgv.Visible = true;
            // The height starts at the column header height plus 2 pixels.
            int numHeigh = dgv.ColumnHeadersHeight + 2; // +2 da beim Test sonst der Balken zum Vorschein kam;
            if (minimal)
            {
                // Minimal mode adds only the first row's height, or nothing when there are no
                // rows.
                numHeigh += dgv.Rows.Count >= 1 ? dgv.Rows[0].Height : 0;
            }
            else
            {
                // Otherwise the heights of all visible rows are added.
                numHeigh += dgv.Rows.GetRowsHeight(DataGridViewElementStates.Visible);
            }
            // Falls die DGV einen horizontalen ScrollBalken hat
            if (dgv.Width < dgv.Columns.GetColumnsWidth(DataGridViewElementStates.Visible))
            {
                // When the visible columns are wider than the grid, 18 pixels are added for the
                // horizontal scroll bar.
                numHeigh += 18;
            }
            // Without a parent only the visibility changes; no height is applied.
            if (parent != null)
            {
                parent.Visible = true;
                // A grid docked with Fill gets its height through the parent; otherwise the grid
                // itself is resized.
                if (dgv.Dock == DockStyle.Fill)
                {
                    parent.Height = numHeigh;
                }
                else
                {
                    dgv.Height = numHeigh;
                }
                // An exact TabControl parent gets 30 extra pixels for its tab strip, which
                // overrides the height set above.
                if (parent.GetType() == typeof(TabControl))
                {
                    parent.Height = numHeigh + 30;
                }
            }
        }

        /// <summary>
        /// Resize the heigh and width based of their content.
        /// </summary>
        public static void E_Resize(this DataGridView dgv, bool noSpace = false)
        {
            // Sizes the grid to the total width of its columns and the total height of its rows.
            if (dgv == null)
            {
                return;
            }
            // The sum of all column widths plus 3 pixels for the borders.
            int numWidth = dgv.Columns.GetColumnsWidth(DataGridViewElementStates.None) + 3;
            // The sum of all row heights plus 28 pixels for the header.
            int numHeigh = dgv.Rows.GetRowsHeight(DataGridViewElementStates.None) + 28;
            // If that height exceeds the parent's height minus 18, the height is capped.
            if (dgv.Parent != null && numHeigh > dgv.Parent.Height - 18)
            {
                numHeigh = dgv.Parent.Height - 18;
                // When capped, 18 pixels are added to the width for the vertical scroll bar that
                // will then appear.
                numWidth += 18;
            }
            // noSpace removes 24 pixels from the height.
            if (noSpace)
            {
                // Example: three columns of 25, 25 and 80 pixels and two rows of 22 pixels give
                // 133 by 72, or 133 by 48 with noSpace.
                dgv.Size = new Size(numWidth, numHeigh - 24);
            }
            else
            {
                dgv.Size = new Size(numWidth, numHeigh);
            }
        }

        /// <summary>
        /// A click color cell opens colordialog and a click on the checkbox en-/disables the chart series.
        /// </summary>
        public static void E_Legend_CellContentClick(this DataGridView dgv, Chart chart, DataGridViewCellEventArgs e)
        {
            // Handles clicks on the legend grid built by CreateLegend; header clicks (row -1) are
            // ignored.
            if (dgv == null || chart == null || e == null || e.RowIndex < 0)
            {
                return;
            }
            // Clearing the selection keeps the colour button cell from being covered by the
            // selection colour.
            dgv.ClearSelection();
            // Committing first makes the check box edit final before the series is toggled.
            dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            // Column 0 is the colour button.
            if (e.ColumnIndex == 0)
            { // Farbe
                // The colour is applied only when the dialog returns OK.
                using (ColorDialog cd = new ColorDialog())
                {
                    if (DialogResult.OK == cd.ShowDialog())
                    {
                        Color c = cd.Color;
                        // The legend text in column 2 identifies the series; the cell must hold a
                        // value.
                        string text = dgv[2, e.RowIndex].Value.ToString();
                        foreach (System.Windows.Forms.DataVisualization.Charting.Series s in chart.Series)
                        {
                            // Every series with the same legend text gets the new colour, and the
                            // cell background is updated to match.
                            if (s.LegendText == text)
                            {
                                s.Color = c;
                                dgv[0, e.RowIndex].Style.BackColor = c;
                            }
                        }
                    }
                }
            }
            else if (e.ColumnIndex == 1)
            { // Enabled
                // Column 1 is the Show check box; the series is again found by its legend text.
                string text = dgv[2, e.RowIndex].Value.ToString();
                foreach (System.Windows.Forms.DataVisualization.Charting.Series s in chart.Series)
                {
                    if (s.LegendText == text)
                    {
                        // The series flag is inverted rather than copied from the cell, so the
                        // cell and the series stay in step only while each click goes through
                        // here.
                        s.Enabled = !s.Enabled;
                    }
                }
            }
        }

        /// <summary>
        /// Opens a new window with the cell value and could copie, if allowSet is false (text will not be edit)
        /// or paste (when edit) the text to the cell.
        /// </summary>
        public static void E_CurrentCell_ShowContent(this DataGridView dgv, DataGridViewCellEventArgs e, bool allowSet = false)
        {
            // Shows a cell's content in a dialog; header clicks and null cells do nothing.
            if (dgv == null || e == null || e.RowIndex < 0)
            {
                return;
            }

            // The value is read by the event's column and row.
            object cellVal = dgv[e.ColumnIndex, e.RowIndex].Value;
            if (cellVal != null)
            {
                // Values starting with "<?xml" are shown in a browser window instead of the text
                // dialog.
                if (cellVal.ToString().StartsWith("<?xml"))
                {
                    // A modal form titled with the column header hosts the browser; both are
                    // disposed on close.
                    using (System.Windows.Forms.Form f = new System.Windows.Forms.Form())
                    {
                        f.Text = dgv.Columns[e.ColumnIndex].HeaderText;
                        using (System.Windows.Forms.WebBrowser web = new System.Windows.Forms.WebBrowser())
                        {
                            web.Dock = System.Windows.Forms.DockStyle.Fill;
                            f.Controls.Add(web);
                            // The XML text is given to the browser as its document.
                            web.DocumentText = cellVal.ToString();
                            f.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                            f.Size = new System.Drawing.Size(640, 700);
                            f.ShowDialog();
                        }
                    }
                }
                else
                {
                    // Other values go through ExtString.ShowDialog.
                    if (allowSet)
                    {
                        // With allowSet, the dialog's return value replaces the cell value.
                        dgv[e.ColumnIndex, e.RowIndex].Value = ExtString.ShowDialog(cellVal.ToString(), dgv.Columns[e.ColumnIndex].HeaderText, false, false);
                    }
                    else
                    {
                        // Without allowSet the return value is discarded.
                        ExtString.ShowDialog(cellVal.ToString(), dgv.Columns[e.ColumnIndex].HeaderText, false, false);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Give the index amount of selected rows.
        /// </summary>
        public static int SelectedRowsCount(this DataGridView dgv)
        {
            // Counts rows that contain at least one selected cell, unlike SelectedRows.Count,
            // which counts only fully selected rows.
            if (dgv == null)
            {
                return 0;
            }
            int count = 0;
            // Every row is examined, including a new-row placeholder.
            foreach (DataGridViewRow row in dgv.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Selected)
                    {
                        count++;
                        // Stopping at the first selected cell makes each row count once.
                        break;
                    }
                }
            }
            // Example: selecting two cells in row 1 and one in row 4 gives 2.
            return count;
        }

        /// <summary>
        /// One cell is selected
        /// </summary>
        public static bool IsRowSelected(this DataGridViewRow row)
        {
            // A null row counts as not selected.
            if (row != null)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Selected)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// At least one cell or one row is selected
        /// </summary>
        public static bool HasSelectedCellOrRow(this DataGridView dgv)
        {
            // A null grid gives false, so callers can use this as a guard.
            return dgv != null && (dgv.SelectedRows.Count > 0 || dgv.SelectedCells.Count > 0);
        }

        /// <summary>
        /// Transform the dgv to a XML-Formatted string which is using the given
        /// rootName-and dataSetName-Strings. Only selected cells are used.
        /// </summary>
        /// <param name="rootName">Name of XML-root.</param>
        /// <param name="dataSetName">Name of XML-Tags.</param>
        public static string ToXML(this DataGridView dgv, string rootName, string dataSetName, bool skipNotVisible)
        {
            // A null grid also gives false here, so the method returns "" without touching it.
            if (!dgv.HasSelectedCellOrRow())
            {
                return "";
            }
            // Each row that has selected cells becomes one header-to-text map.
            Dictionary<int, Dictionary<string, string>> dict = new Dictionary<int, Dictionary<string, string>>();
            Dictionary<string, string> temp;
            string colName, cellVal;
            // Rows are visited top to bottom, so the entries follow grid order.
            foreach (DataGridViewRow row in dgv.Rows)
            {
                temp = new Dictionary<string, string>();
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // Only selected cells are exported; the rest of the row is ignored.
                    if (!cell.Selected)
                    {
                        continue;
                    }

                    // Header text, not tooltip or Name, becomes the XML element key.
                    colName = dgv.Columns[cell.ColumnIndex].HeaderText;
                    // GetVal turns null into "".
                    cellVal = dgv.GetVal(cell.ColumnIndex, row.Index);
                    // When two selected columns share a header text, only the first one is kept.
                    if (!temp.ContainsKey(colName))
                    {
                        temp.Add(colName, cellVal);
                    }
                }
                // Rows without any selected cell produce no entry.
                if (temp.Count > 0)
                {
                    // Keys are assigned consecutively with dict.Count, so gaps between selected
                    // rows disappear: rows 2 and 5 become entries 0 and 1.
                    dict.Add(dict.Count, temp);
                }
            }
            // The document is built by XmlIO from the row maps with the given root and dataset
            // names.
            XmlDocument xml = XmlIO.CreateXMLDocumentFromDic(dict, rootName, "", dataSetName);
            // The XML document is returned as a string.
            return XmlIO.AsString(xml);
        }

        /// <summary>
        /// Resolves the unnecessary scroll panel when deleting 
        /// several lines at the same time. 
        /// </summary>
        public static void RefreshScroll(this DataGridView dgv)
        {
            // Recomputes the grid's layout by detaching its docking and reapplying it.
            if (dgv == null)
            {
                return;
            }

            // The grid is hidden so the intermediate layout is not drawn.
            dgv.Visible = false;
            dgv.Dock = DockStyle.None;
            // DoEvents processes pending messages so the undocked layout takes effect before
            // docking again.
            Application.DoEvents();
            // The grid always ends docked with Fill, whatever Dock it had before.
            dgv.Dock = DockStyle.Fill;
            dgv.Visible = true;
        }

        #region Two Dimensional Dictionary

        /// <summary>
        /// Transform a dictionary<string, string> to a 2-column dgv.
        /// </summary>
        /// <param name="skipEmpty">Don't transform the KeyValuePair if the string value is empty.</param>
        public static void FromDictionary(this DataGridView dgv, Dictionary<string, string> dic, bool skipEmpty = false)
        {
            // Appends one row per key-value pair, with the key in the first cell and the value in
            // the second.
            if (dgv == null || dic == null)
            {
                return;
            }
            // Existing rows are kept; the pairs are appended after them in the dictionary's
            // enumeration order.
            foreach (string key in dic.Keys)
            {
                if (!skipEmpty || (skipEmpty && !string.IsNullOrEmpty(key)))
                {
                    // A two-element array fills only the first two columns.
                    dgv.Rows.Add(new string[] { key, dic[key] });
                }
            }
        }

        /// <summary>
        /// If the dgv got two columns, so we can use it to build a Dictionary.
        /// </summary>
        public static Dictionary<string, string> ToTwoColumnsDictionary(this DataGridView dgv)
        {
            // Reads the first two columns as key and value for every row.
            if (dgv == null)
            {
                return null;
            }
            // An empty dictionary comes back when the grid has fewer than two columns.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Rows are read only when at least two columns exist.
            if (dgv.ColumnCount >= 2)
            {
                string key;
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    // FirstColumn -> KEY
                    key = dgv.GetVal(0, row.Index);
                    // If one of the key already exist, so it will be ignored.
                    if (!dic.ContainsKey(key))
                    {
                        // SecondColumn -> VALUE
                        dic.Add(key, dgv.GetVal(1, row.Index));
                    }
                }
            }
            // Rows with an empty first cell, including a placeholder row, map to the key "", and
            // only the first of them is kept.
            return dic;
        }
        #endregion


        /// <summary>
        /// Fill dgv with data read out of a XML-File with the related dataset-Tag name.
        /// </summary>
        public static void FromXML(this DataGridView dgv, string filePath, string dataSetElementName)
        {
            // Loads rows from an XML file, one row per element with the given name.
            if (dgv == null || string.IsNullOrEmpty(filePath))
            {
                return;
            }
            // The file text is read with FileIO.ReadAsString1252 and parsed by XmlIO.
            XmlDocument xmlDoc = XmlIO.GetXmlDocumentFromString(FileIO.ReadAsString1252(filePath));
            List<XmlNode> nodes = new List<XmlNode>();
            // FindNodesByName gathers the matching nodes into the list, starting at the root
            // element.
            XmlIO.FindNodesByName(xmlDoc.DocumentElement, ref nodes, dataSetElementName);
            // Rows are cleared only after the file has been read and parsed.
            dgv.Rows.Clear();
            foreach (XmlNode n in nodes)
            {
                Dictionary<string, string> dicElement = XmlIO.ToChildDictionary(n, false);
                // Elements that yield no child entries do not produce a row.
                if (dicElement.Count == 0)
                {
                    continue;
                }
                dgv.Rows.Add();
                int newRowIdx = dgv.Rows.Count - 1;
                foreach (string colName in dicElement.Keys)
                {
                    // Each child name goes to the first column whose header text matches.
                    foreach (DataGridViewColumn col in dgv.Columns)
                    {
                        // The match is exact and case-sensitive; child names without a matching
                        // column are ignored.
                        if (col.HeaderText.Equals(colName))
                        {
                            // The value is taken from the child map with its GetValue extension.
                            dgv[col.Index, newRowIdx].Value = dicElement.GetValue(colName);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Select and fill the dgv by the filePath in the given extension... Allowed: xml, csv.
        /// If its an xml, so the given dataSetName will be used in this parameter.
        /// </summary>
        public static void FromFile(this DataGridView dgv, string filePath, string dataSetName = "")
        {
            // Chooses the loader by file extension; a null grid or empty path does nothing.
            if (dgv == null || string.IsNullOrEmpty(filePath))
            {
                return;
            }
            // The suffix test is lowercase and without a dot, so "DATA.XML" matches and so does
            // any path ending in "xml".
            if (filePath.ToLower().EndsWith("xml"))
            {
                dgv.FromXML(filePath, dataSetName);
            }
            else if (filePath.ToLower().EndsWith("csv"))
            {
                // CSV files always have their first line skipped as a header.
                dgv.FromCSV(filePath, true);
            }
            else
            {
                // Any other extension throws, so callers must handle NotImplementedException.
                throw new NotImplementedException("unsupported extension");
            }
        }

        /// <summary>
        /// Return a list of all columns names which are visible.
        /// </summary>
        public static List<string> GetListOfVisibleColumns(this DataGridView dgv)
        {
            // Returns the Name of every visible column in index order, or null for a null grid.
            if (dgv == null)
            {
                return null;
            }
            List<string> lst = new List<string>();
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.Visible)
                {
                    // The column Name is used here, not the header or tooltip text.
                    lst.Add(col.Name);
                }
            }
            return lst;
        }

        /// <summary>
        /// Always long will be parsed! Filters the given column with the user-given value range for long values.
        /// Rows, which are outsite the range are set to visible = false.
        /// The amount of visible rows is returned.
        /// </summary>
        public static int FilterLong(this DataGridView dgv, string columnName, int startCompareIdx = 0,
                            long minValue = long.MinValue, long maxValue = long.MaxValue)
        {
            // count collects the rows left visible; 0 is returned for a null grid or an unknown
            // column.
            int count = 0;
            // Columns.Contains with a string looks the column up by Name.
            if (dgv != null && dgv.Columns.Contains(columnName))
            {
                foreach (DataGridViewRow r in dgv.Rows)
                {
                    // The cell is addressed by column name in each row.
                    object val = r.Cells[columnName].Value;
                    if (val != null)
                    {
                        // The text from startCompareIdx onward is parsed; startCompareIdx must not
                        // exceed the text length. If parsing fails, l stays 0. Example: "ID123"
                        // with startCompareIdx 2 parses 123.
                        long.TryParse(val.ToString().Substring(startCompareIdx), out long l);
                        // The row is shown when the parsed number lies inside the inclusive range;
                        // with range 100 to 200, "ID123" stays visible. Unparseable text stays
                        // visible only if 0 lies in the range.
                        r.Visible = (l >= minValue && l <= maxValue);
                    }
                    else
                    {
                        // Rows with a null cell are always shown.
                        r.Visible = true;
                    }
                    if (r.Visible)
                    {
                        count++;
                    }
                }
            }
            // The result counts visible rows after filtering, including rows with null cells.
            return count;
        }

        /// <summary>
        /// The next row index with checked checkbox.
        /// </summary>
        public static int NextCheckedRowIndex(this DataGridView dgv, int checkBoxColIndex, int startRowIndex)
        {
            // The search starts at the row after startRowIndex, so -1 searches from row 0.
            startRowIndex += 1;
            // A start beyond the last row returns -1 at once.
            if (startRowIndex >= 0 && dgv.Rows.Count > startRowIndex)
            {
                for (int r = startRowIndex; r < dgv.Rows.Count; r++)
                {
                    // Each cell in the range must hold a value, since it is converted to text and
                    // then read with AsBool.
                    if (dgv[checkBoxColIndex, r].Value.ToString().AsBool())
                    {
                        return r;
                    }
                }
            }
            // -1 means no later row has a checked box.
            return -1;
        }

        /// <summary>
        /// Create a DataGridViewComboBoxCell with the given values and set its value to deafult value (null = first cb value).
        /// </summary>
        public static void MakeCombobox(this DataGridView dgv, int colIdx, int rowIdx, List<string> cbValues, string defaultValue)
        {
            // The method returns without change when the grid is null, the row is out of range,
            // the column index is too large, or the list is empty.
            if (dgv == null || rowIdx < 0 || dgv.Rows.Count <= rowIdx
                || dgv.Columns.Count <= colIdx || cbValues.IsNullOrEmpty())
            {
                return;
            }
            // A new combo box cell with its own item list replaces the cell at that position.
            DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
            // Flat style is used for the drop-down cell.
            cb.FlatStyle = FlatStyle.Flat;
            foreach (string s in cbValues)
            {
                cb.Items.Add(s);                
            }
            // The cell object is swapped through the indexer; the old cell and its value are
            // dropped.
            dgv[colIdx, rowIdx] = cb;
            // A non-null default becomes the value; null selects the first list entry.
            if (defaultValue != null)
            {
                dgv[colIdx, rowIdx].Value = defaultValue;
            }
            else
            {
                // First() is possible here because an empty list was rejected above.
                dgv[colIdx, rowIdx].Value = cbValues.First();
            }
        }


        /// <summary>Selected-Color, when searching for values. Using 'ARGB(128, 0, 255)' at default.</summary>
        public static Color colorSelect = Color.FromArgb(128, 0, 255);
    }
}
