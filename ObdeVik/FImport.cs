/*
 * Imports a CSV export or a SQLite log database into a device database in the store directory. The
 * constructor lists existing .db files as target choices. Every text change copies the target text
 * into a hidden TextBox, so the parent's EnableButton can gate OK on both fields. OK runs
 * CheckProblems, which also completes the target path. It then opens the target and creates its
 * "import" log table, and either copies five log tables from the source database or parses the CSV
 * through a header-derived column map. Finally the user may make the target the parent's current
 * database, which sets NavigateToGraph for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdeVik
{
    public class FImport : Form
    {
        /// <summary>
        /// The parent supplies EnableButton and dataDB. Both database handles are created in
        /// B_OK_Click and deinitialised there after the import.
        /// </summary>
        private FMain parent = null;
        private SQLiteDatabase dbtarget = null;
        private SQLiteDatabase dbsource = null;

        /// <summary>
        /// Mirrors CB_Target.Text because EnableButton takes TextBoxes and the target is a
        /// ComboBox. Its AccessibleDescription is set to the same value the designer gives
        /// TB_Source and CB_Target.
        /// </summary>
        private TextBox dummy = null;

        private IContainer components;
        private Panel P_Body;
        private Panel P_Source;
        private TextBox TB_Source;
        private Button B_Source;
        private Label L_Source;
        private Panel P_Bottom;
        private Button B_OK;
        private Button B_CANCEL;
        private Panel P_Target;
        private Button B_Target;
        private Label L_Target;
        private ToolTip toolTip;
        private ComboBox CB_Target;

        //------------------------------------------------------------------------------------------------
        public bool NavigateToGraph
        {
            // Becomes true only when the user accepts the target as the current log database, and
            // the caller reads it after the dialog closes.
            get;
            set;
        }

        //------------------------------------------------------------------------------------------------
        public FImport( FMain _parent )
        {
            InitializeComponent();
            ExtControl.DoubleBufferRecursive( this, true );
            parent = _parent;
            NavigateToGraph = false;

            dummy = new TextBox();
            dummy.AccessibleDescription = "text";

            CB_Target.Items.Clear();

            string name;

            // Fill with known devices (=log databases)
            foreach ( string fpath in FileIO.GetDirFileList( FileIO.PATH_STORE, "*.db", true ) )
            {
                // Files whose names start with "settings" are left out of the choices.
                name = FileIO.ExtractFileName( fpath );
                if( name.StartsWith( "settings" ) )
                {
                    continue;
                }
                CB_Target.Items.Add( name );
            }
        }

        //------------------------------------------------------------------------------------------------
        private void B_Source_Click( object sender, EventArgs e )
        {
            FileIO.ChooseFile( TB_Source, "csv|db|*.*", "File to Import" );
        }

        //------------------------------------------------------------------------------------------------
        private void B_Target_Click( object sender, EventArgs e )
        {
            FileIO.ChooseFile( CB_Target, "db", "Choose existing database file" );
        }

        //------------------------------------------------------------------------------------------------
        /*
           Checks for:
           Source == target --> cancel
           source or destination empty --> cancel.
           destination does not contain a path --> set the path to standard device store path
           invalid source file --> cancel
           destination file exists --> overwrite without check
        */
        private bool CheckProblems()
        {
            bool error = true;
            // This runs before the empty check, so two empty fields report "identical". It
            // compares the raw texts; the completed target path is compared again below.
            if ( TB_Source.Text == CB_Target.Text )
            {
                MessageBox.Show( "Target and source are identical!", "Processing Canceled", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            else if ( string.IsNullOrEmpty( TB_Source.Text.Trim() ) || string.IsNullOrEmpty( CB_Target.Text.Trim() ) )
            {
                MessageBox.Show( "Target or source is empty!", "Processing Canceled", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            else if ( !FileIO.Exists( TB_Source.Text ) )
            {
                MessageBox.Show( "Source file not found!", "Processing Canceled", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            else if( !(TB_Source.Text.ToLower().EndsWith( ".csv" ) || TB_Source.Text.ToLower().EndsWith(".db")))
            {
                MessageBox.Show( "Wrong source file - only csv and db files allowed!", "Processing Canceled", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            else
            {
                // On success the target text is rewritten, which raises CB_Target_TextChanged. For
                // example, "dev1" becomes PATH_STORE + "dev1.db". A target counts as having a path
                // only if it contains a directory separator.
                error = false;
                if( !CB_Target.Text.ToLower().EndsWith( ".db" ) )
                {
                    CB_Target.Text += ".db";
                }
                if(!CB_Target.Text.Contains(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    CB_Target.Text = FileIO.PATH_STORE + CB_Target.Text;
                }
                // Comparing full paths catches one file written two ways, for example a relative
                // source and the completed absolute target.
                if( System.IO.Path.GetFullPath( TB_Source.Text ) == System.IO.Path.GetFullPath( CB_Target.Text ) )
                {
                    error = true;
                    MessageBox.Show( "Target and source are identical!", "Processing Canceled", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }
            return error;
        }

        //------------------------------------------------------------------------------------------------
        private void B_OK_Click( object sender, EventArgs e )
        {
            if ( CheckProblems() )
            {
                return;
            }
            dbtarget = new SQLiteDatabase();
            dbsource = new SQLiteDatabase();
            // The target is opened and its "import" table created before either branch. CSV rows
            // go into that table, and the copied "import" rows land there too.
            dbtarget.Init( CB_Target.Text, false );
            dbtarget.CreateTable( tables.log, "import" );
            // CheckProblems has already limited the source to .csv or .db, so any name ending in
            // "db" takes the database branch.
            if ( TB_Source.Text.ToLower().EndsWith( "db" ) )
            {
                dbsource.Init( TB_Source.Text, false );
                DBtoDatabase( TB_Source.Text );
            }
            else
            {
                CSVtoDatabase( TB_Source.Text );
            }
            if ( DialogResult.Yes == MessageBox.Show( "Select target database as current log database?", "Use as current database", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) )
            {
                // Uses the completed target path and runs before the local handle is
                // deinitialised.
                parent.dataDB.Init( CB_Target.Text, false );
                NavigateToGraph = true;
            }
            dbtarget.Deinit();
            dbsource.Deinit();

            // B_OK has no designer DialogResult, so the result is set here. Every early return in
            // CheckProblems leaves the dialog open.
            DialogResult = DialogResult.OK;
            Close();
        }

        //------------------------------------------------------------------------------------------------
        private void TB_Source_TextChanged( object sender, EventArgs e )
        {
            // The same refresh runs in all three handlers. Editing either field re-evaluates
            // whether OK is enabled, and the rewrite in CheckProblems also passes through here.
            dummy.Text = CB_Target.Text;
            parent.EnableButton( B_OK, new List< TextBox >() { dummy, TB_Source } );
        }

        //------------------------------------------------------------------------------------------------
        private void CB_Target_TextChanged( object sender, EventArgs e )
        {
            dummy.Text = CB_Target.Text;
            parent.EnableButton( B_OK, new List<TextBox>() { dummy, TB_Source } );
        }

        //------------------------------------------------------------------------------------------------
        private void CB_Target_SelectedIndexChanged( object sender, EventArgs e )
         {
             dummy.Text = CB_Target.Text;
             parent.EnableButton( B_OK, new List<TextBox>() { dummy, TB_Source } );
         }

        //------------------------------------------------------------------------------------------------
        private Dictionary<int,int> CreateColumnMap( string columnLine )
        {
             // the keys specify the column index in the .csv file
             // the values specify the corresponding column index in the target log file
             Dictionary<int, int> map = new Dictionary<int, int>();
             // some RENVOVEL logs have been renamed columns (de instead of en) --> use the known translation:
             var cols = columnLine.Split(';');
             int key = 0;
             int value = 0;
             string column;
             List<string> logCols = SQLiteDatabase.GetListOfColumns( tables.log );
             foreach( var col in cols )
             {
                value = -1;
                column = col.ToLower().Trim();
                 if (column.StartsWith("erstellt"))
                 {
                     value = (int)colLog.audittime;
                 }
                 else if (column.StartsWith("index"))
                 {
                     value = (int)colLog.id;
                 }
                 else if (column.StartsWith("schweregrad"))
                 {
                     value = (int)colLog.level;
                 }
                 else if (column.StartsWith("typ"))
                 {
                     value = (int)colLog.eventid;
                 }
                 else if (column.StartsWith("subjekt"))
                 {
                     value = (int)colLog.subject;
                 }
                 else if (column.StartsWith("beschreibung"))
                 {
                     value = (int)colLog.description;
                 }
                 else if (column.StartsWith("benutzer"))
                 {
                     value = (int)colLog.user;
                 }
                 else if (column.StartsWith("meldung"))
                 {
                        value = (int)colLog.message;
                 }
                 else if (column.StartsWith("signatur"))
                 {
                        value = (int)colLog.signature;
                 }
                 else if (logCols.Contains( column ) )
                 {
                     value = (int)SQLiteDatabase.GetColLog( column );
                 }
                 map.Add( key, value );
                 key++;
             }
             return map;
        }

        //------------------------------------------------------------------------------------------------
        private void DBtoDatabase( string filepath )
        {
            // Copy the tables into the device database
            CopyTable( tables.log, "consumer" );
            CopyTable( tables.log, "system" );
            CopyTable( tables.log, "calibration" );
            CopyTable( tables.log, "manufactor" );
            CopyTable( tables.log, "import" );
        }

        //------------------------------------------------------------------------------------------------
        private void CopyTable(tables type, string additionalName)
        {
            // Reads every row of the source table, named as the log table name plus the suffix.
            // Each row's value array is then inserted unchanged into the same-named target table,
            // inside one transaction per table.
            Dictionary<long, string[]> res = dbsource.CustomSelect( "SELECT * FROM " + SQLiteDatabase.GetTableName(type) + additionalName );
            dbtarget.BeginTransaction();
            foreach ( long i in res.Keys )
            {
                dbtarget.AddTableRow( type, additionalName, res[i] );
            }
            dbtarget.EndTransaction();
        }

        //------------------------------------------------------------------------------------------------
        private void CSVtoDatabase( string filepath )
        {
            // Reads the whole file at once. The first line is the header, and every later line is
            // one row written in a single transaction.
            List<string> res = FileIO.ReadLines( filepath );
            string[] log = new string[SQLiteDatabase.GetNumColumns(tables.log)];
            bool first = true;
            var columnMap = new Dictionary<int, int>();
            dbtarget.BeginTransaction();
            foreach ( var line in res )
            {
                if ( first )
                {
                    columnMap = CreateColumnMap( line );
                    first = false;
                    // This skips the AddTableRow at the end of the loop, so the header itself is
                    // never stored.
                    continue;
                }
                else
                {
                    // The row buffer is reused for every line. Clearing it stops values from the
                    // previous row leaking into columns this row does not fill.
                    Array.Clear( log, 0, log.Length );
                    // Set before mapping, so a CSV column that maps to source overwrites it.
                    log[(int)colLog.source] = "import";
                    int key = 0;
                    // using mapping
                    int value = 0;
                    foreach ( var val in line.Split(';') )
                    {
                        // A field beyond the header has no map entry and is dropped. A row with
                        // fewer fields leaves the remaining columns null.
                        value = columnMap.ContainsKey( key ) ? columnMap[key] : -1;
                        if ( value >= 0 )
                        {
                            log[value] = val.Trim();
                        }
                        key++;
                    }
                    // Fix timestamp
                    log[(int)colLog.timestamp] = ExtString.IsoDateStringToLong(log[(int)colLog.audittime]).ToString();
                    // Translate proper type to variables returned by RENVOVEL...
                    string t = log[(int)colLog.level];
                    // Exact, case-sensitive matches only. "Fehler" becomes "error", while an
                    // unmatched value such as "info" or "ERROR" is kept as is.
                    if ( t == "Information" )
                    {
                        t = "info";
                    }
                    else if ( t == "Fehler" )
                    {
                        t = "error";
                    }
                    else if ( t == "Warnung" )
                    {
                        t = "warning";
                    }
                    else if ( t == "Debug" )
                    {
                        t = "debug";
                    }
                    else if ( t == "Fatal" )
                    {
                        t = "fatal";
                    }
                    log[(int)colLog.level] = t;
                }
                // Fill in received data
                dbtarget.AddTableRow( tables.log, "import", log );
            }
            dbtarget.EndTransaction();
        }

        //------------------------------------------------------------------------------------------------
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        //------------------------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            components = new Container();
            P_Body = new Panel();
            P_Target = new Panel();
            CB_Target = new ComboBox();
            B_Target = new Button();
            L_Target = new Label();
            P_Source = new Panel();
            TB_Source = new TextBox();
            B_Source = new Button();
            L_Source = new Label();
            P_Bottom = new Panel();
            B_CANCEL = new Button();
            B_OK = new Button();
            toolTip = new ToolTip( components );
            P_Body.SuspendLayout();
            P_Target.SuspendLayout();
            P_Source.SuspendLayout();
            P_Bottom.SuspendLayout();
            SuspendLayout();
            P_Body.BackgroundImage = Properties.Resources.BodyVerlauf;
            P_Body.BackgroundImageLayout = ImageLayout.Stretch;
            P_Body.Controls.Add( P_Target );
            P_Body.Controls.Add( P_Source );
            P_Body.Controls.Add( P_Bottom );
            P_Body.Dock = DockStyle.Fill;
            P_Body.Font = new Font( "Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            P_Body.Location = new System.Drawing.Point( 0, 0 );
            P_Body.Name = "P_Body";
            P_Body.Padding = new Padding( 10 );
            P_Body.Size = new Size( 384, 112 );
            P_Body.TabIndex = 10;
            P_Target.BackColor = Color.Transparent;
            P_Target.Controls.Add( CB_Target );
            P_Target.Controls.Add( B_Target );
            P_Target.Controls.Add( L_Target );
            P_Target.Dock = DockStyle.Top;
            P_Target.Location = new System.Drawing.Point( 10, 40 );
            P_Target.Name = "P_Target";
            P_Target.Padding = new Padding( 0, 0, 0, 4 );
            P_Target.Size = new Size( 364, 30 );
            P_Target.TabIndex = 13;
            CB_Target.AccessibleDescription = "text";
            CB_Target.Dock = DockStyle.Fill;
            CB_Target.Font = new Font( "Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            CB_Target.FormattingEnabled = true;
            CB_Target.Location = new System.Drawing.Point( 120, 0 );
            CB_Target.Name = "CB_Target";
            CB_Target.Size = new Size( 209, 25 );
            CB_Target.TabIndex = 18;
            toolTip.SetToolTip( CB_Target, "target database name/deviceid" );
            CB_Target.SelectedIndexChanged += CB_Target_SelectedIndexChanged;
            CB_Target.TextChanged += CB_Target_TextChanged;
            B_Target.Dock = DockStyle.Right;
            B_Target.Font = new Font( "Wingdings", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 2 );
            B_Target.ForeColor = Color.Black;
            B_Target.Location = new System.Drawing.Point( 329, 0 );
            B_Target.Name = "B_Target";
            B_Target.Size = new Size( 35, 26 );
            B_Target.TabIndex = 17;
            B_Target.Text = "0";
            B_Target.UseVisualStyleBackColor = true;
            B_Target.Visible = false;
            B_Target.Click += B_Target_Click;
            L_Target.Dock = DockStyle.Left;
            L_Target.ForeColor = Color.Black;
            L_Target.Location = new System.Drawing.Point( 0, 0 );
            L_Target.Name = "L_Target";
            L_Target.Padding = new Padding( 0, 3, 0, 0 );
            L_Target.Size = new Size( 120, 26 );
            L_Target.TabIndex = 9;
            L_Target.Text = "TARGET DEVICE-ID:";
            toolTip.SetToolTip( L_Target, "target database name/deviceid" );
            P_Source.BackColor = Color.Transparent;
            P_Source.Controls.Add( TB_Source );
            P_Source.Controls.Add( B_Source );
            P_Source.Controls.Add( L_Source );
            P_Source.Dock = DockStyle.Top;
            P_Source.Location = new System.Drawing.Point( 10, 10 );
            P_Source.Name = "P_Source";
            P_Source.Padding = new Padding( 0, 0, 0, 4 );
            P_Source.Size = new Size( 364, 30 );
            P_Source.TabIndex = 10;
            TB_Source.AccessibleDescription = "text";
            TB_Source.Dock = DockStyle.Fill;
            TB_Source.Font = new Font( "Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            TB_Source.Location = new System.Drawing.Point( 120, 0 );
            TB_Source.Name = "TB_Source";
            TB_Source.Size = new Size( 209, 25 );
            TB_Source.TabIndex = 10;
            toolTip.SetToolTip( TB_Source, "csv or db file to import" );
            TB_Source.TextChanged += TB_Source_TextChanged;
            B_Source.Dock = DockStyle.Right;
            B_Source.Font = new Font( "Wingdings", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 2 );
            B_Source.ForeColor = Color.Black;
            B_Source.Location = new System.Drawing.Point( 329, 0 );
            B_Source.Name = "B_Source";
            B_Source.Size = new Size( 35, 26 );
            B_Source.TabIndex = 17;
            B_Source.Text = "0";
            B_Source.UseVisualStyleBackColor = true;
            B_Source.Click += B_Source_Click;
            L_Source.Dock = DockStyle.Left;
            L_Source.ForeColor = Color.Black;
            L_Source.Location = new System.Drawing.Point( 0, 0 );
            L_Source.Name = "L_Source";
            L_Source.Padding = new Padding( 0, 3, 0, 0 );
            L_Source.Size = new Size( 120, 26 );
            L_Source.TabIndex = 9;
            L_Source.Text = "IMPORT SOURCE:";
            toolTip.SetToolTip( L_Source, "csv or db file to import" );
            P_Bottom.BackColor = Color.Transparent;
            P_Bottom.Controls.Add( B_CANCEL );
            P_Bottom.Controls.Add( B_OK );
            P_Bottom.Dock = DockStyle.Bottom;
            P_Bottom.Location = new System.Drawing.Point( 10, 72 );
            P_Bottom.Margin = new Padding( 3, 4, 3, 4 );
            P_Bottom.Name = "P_Bottom";
            P_Bottom.Size = new Size( 364, 30 );
            P_Bottom.TabIndex = 9;
            B_CANCEL.DialogResult = DialogResult.Cancel;
            B_CANCEL.Dock = DockStyle.Right;
            B_CANCEL.Location = new System.Drawing.Point( 190, 0 );
            B_CANCEL.Margin = new Padding( 3, 4, 3, 4 );
            B_CANCEL.Name = "B_CANCEL";
            B_CANCEL.Size = new Size( 87, 30 );
            B_CANCEL.TabIndex = 9;
            B_CANCEL.Text = "&CANCEL";
            B_OK.Dock = DockStyle.Right;
            B_OK.Enabled = false;
            B_OK.Location = new System.Drawing.Point( 277, 0 );
            B_OK.Margin = new Padding( 3, 4, 3, 4 );
            B_OK.Name = "B_OK";
            B_OK.Size = new Size( 87, 30 );
            B_OK.TabIndex = 8;
            B_OK.Text = "&OK";
            B_OK.Click += B_OK_Click;
            AutoScaleDimensions = new SizeF( 6F, 13F );
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size( 384, 112 );
            Controls.Add( P_Body );
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size( 400, 150 );
            Name = "FImport";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "IMPORT LOG";
            P_Body.ResumeLayout( false );
            P_Target.ResumeLayout( false );
            P_Source.ResumeLayout( false );
            P_Source.PerformLayout();
            P_Bottom.ResumeLayout( false );
            ResumeLayout( false );
        }
    }
}
