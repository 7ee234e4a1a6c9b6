/*
 * Keeps an in-memory log in a grid, with the newest row on top, plus menu items to clear or hide
 * it. Closing the window only hides it, so the same instance can be shown again with its rows
 * intact.
 */
using System;
using System.Windows.Forms;

namespace ObdeVik
{
    public partial class FDebugger : Form
    {
        public FDebugger()
        {
            InitializeComponent();
        }

        public void Add(string text, string code, string header, string content)
        {
            string time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ");
            // The index is the row count before insertion, so entries are numbered 0, 1, 2 from
            // the oldest. The arguments follow the column order, which puts header before code.
            DGV.Rows.Insert(0, DGV.Rows.Count, time, text, header, code, content);
        }

        public void ShowLog()
        {
            Show();
        }

        public string GetLog()
        {
            return DGV.ToCSVString(false);
        }

        public void ClearLog()
        {
            DGV.Rows.Clear();
        }
        #region GUI EVENTS
        private void FLogger_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form and its rows alive.
            e.Cancel = true;
            Hide();
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearLog();
        }

        private void hideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void DGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DGV.E_CurrentCell_ShowContent(e, false);
        }
        #endregion
    }
}
