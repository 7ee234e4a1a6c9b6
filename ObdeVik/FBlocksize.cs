/*
 * Modal dialog that collects a block size from a fixed list and an optional FROM/TO time range.
 * The caller passes whether the block size row is shown, shows the form, then after OK reads
 * Blocksize, FROM, TO, UseFrom and UseTo straight from the controls. Each bound combines its date
 * picker's checkbox, its date and a free-text offset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeVik
{
    public class FBlocksize : Form
    {
        private IContainer components;
        private Button B_OK;
        private ComboBox CB_Entrys;
        private DateTimePicker DTP_From;
        private Label L_From;
        private Label label1;
        private DateTimePicker DTP_TO;
        private TextBox TB_FromOffset;
        private Label L_Entries;
        private TextBox TB_ToOffset;
        public int Blocksize
        {
            get
            {
                // Parses the selected item. The list is a fixed DropDownList of numbers
                // preselected to "500", so this parse holds even when the row is hidden.
                return int.Parse( CB_Entrys.Text );
            }
        }

        public string FROM
        {
            get
            {
                if(!DTP_From.Checked)
                {
                    return "";
                }
                // Returns an empty string when the picker is unchecked. Otherwise it returns the
                // ISO date string with the offset text appended unchanged, by default "+01:00".
                return ExtDateTime.AsIsoDate( DTP_From.Value ) + TB_FromOffset.Text;
            }
        }

        public string TO
        {
            get
            {
                if (!DTP_TO.Checked)
                {
                    return "";
                }
                return ExtDateTime.AsIsoDate(DTP_TO.Value) + TB_ToOffset.Text;
            }
        }

        public bool UseFrom
        {
            get { return DTP_From.Checked; }
        }

        public bool UseTo
        {
            get { return DTP_TO.Checked; }
        }

        public FBlocksize( bool showBlocksize )
        {
            this.InitializeComponent();
            CB_Entrys.SelectedIndex = 0;
            CB_Entrys.Visible = showBlocksize;
            L_Entries.Visible = showBlocksize;
        }

        private void B_OK_Click( object sender, EventArgs e )
        {

        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            B_OK = new Button();
            CB_Entrys = new ComboBox();
            DTP_From = new DateTimePicker();
            L_From = new Label();
            label1 = new Label();
            DTP_TO = new DateTimePicker();
            TB_FromOffset = new TextBox();
            L_Entries = new Label();
            TB_ToOffset = new TextBox();
            SuspendLayout();
            B_OK.DialogResult = DialogResult.OK;
            B_OK.Dock = DockStyle.Bottom;
            B_OK.Location = new System.Drawing.Point( 0, 103 );
            B_OK.Name = "B_OK";
            B_OK.Size = new Size( 258, 23 );
            B_OK.TabIndex = 0;
            B_OK.Text = "OK";
            B_OK.UseVisualStyleBackColor = true;
            B_OK.Click += B_OK_Click;
            CB_Entrys.DropDownStyle = ComboBoxStyle.DropDownList;
            CB_Entrys.FormattingEnabled = true;
            CB_Entrys.Items.AddRange( new object[] {
            "500",
            "400",
            "300",
            "200",
            "100",
            "50"} );
            CB_Entrys.Location = new System.Drawing.Point( 75, 6 );
            CB_Entrys.Margin = new Padding( 0 );
            CB_Entrys.Name = "CB_Entrys";
            CB_Entrys.Size = new Size( 100, 21 );
            CB_Entrys.TabIndex = 9;
            DTP_From.Checked = false;
            DTP_From.CustomFormat = "dd.MM.yyyy HH:mm";
            DTP_From.Format = DateTimePickerFormat.Custom;
            DTP_From.Location = new System.Drawing.Point( 50, 33 );
            DTP_From.Margin = new Padding( 0 );
            DTP_From.MaxDate = new DateTime( 2150, 12, 31, 0, 0, 0, 0 );
            DTP_From.MinDate = new DateTime( 1970, 1, 1, 0, 0, 0, 0 );
            DTP_From.Name = "DTP_From";
            DTP_From.ShowCheckBox = true;
            DTP_From.Size = new Size( 148, 20 );
            DTP_From.TabIndex = 24;
            DTP_From.Tag = "timestamp";
            L_From.ForeColor = Color.Black;
            L_From.Location = new System.Drawing.Point( 0, 36 );
            L_From.Margin = new Padding( 0 );
            L_From.Name = "L_From";
            L_From.Size = new Size( 40, 17 );
            L_From.TabIndex = 25;
            L_From.Text = "FROM:";
            label1.ForeColor = Color.Black;
            label1.Location = new System.Drawing.Point( 0, 55 );
            label1.Margin = new Padding( 0 );
            label1.Name = "label1";
            label1.Size = new Size( 40, 17 );
            label1.TabIndex = 26;
            label1.Text = "TO";
            DTP_TO.Checked = false;
            DTP_TO.CustomFormat = "dd.MM.yyyy HH:mm";
            DTP_TO.Format = DateTimePickerFormat.Custom;
            DTP_TO.Location = new System.Drawing.Point( 50, 54 );
            DTP_TO.Margin = new Padding( 0 );
            DTP_TO.MaxDate = new DateTime( 2150, 12, 31, 0, 0, 0, 0 );
            DTP_TO.MinDate = new DateTime( 1970, 1, 1, 0, 0, 0, 0 );
            DTP_TO.Name = "DTP_TO";
            DTP_TO.ShowCheckBox = true;
            DTP_TO.Size = new Size( 148, 20 );
            DTP_TO.TabIndex = 27;
            DTP_TO.Tag = "timestamp";
            TB_FromOffset.Location = new System.Drawing.Point( 202, 33 );
            TB_FromOffset.Name = "TB_FromOffset";
            TB_FromOffset.Size = new Size( 50, 20 );
            TB_FromOffset.TabIndex = 28;
            TB_FromOffset.Text = "+01:00";
            L_Entries.ForeColor = Color.Black;
            L_Entries.Location = new System.Drawing.Point( 0, 9 );
            L_Entries.Margin = new Padding( 0 );
            L_Entries.Name = "L_Entries";
            L_Entries.Size = new Size( 70, 17 );
            L_Entries.TabIndex = 29;
            L_Entries.Text = "BLOCKSIZE";
            TB_ToOffset.Location = new System.Drawing.Point( 202, 54 );
            TB_ToOffset.Name = "TB_ToOffset";
            TB_ToOffset.Size = new Size( 50, 20 );
            TB_ToOffset.TabIndex = 30;
            TB_ToOffset.Text = "+01:00";
            AcceptButton = B_OK;
            AutoScaleDimensions = new SizeF( 6F, 13F );
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size( 258, 126 );
            Controls.Add( TB_ToOffset );
            Controls.Add( L_Entries );
            Controls.Add( TB_FromOffset );
            Controls.Add( DTP_TO );
            Controls.Add( label1 );
            Controls.Add( L_From );
            Controls.Add( DTP_From );
            Controls.Add( CB_Entrys );
            Controls.Add( B_OK );
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FBlocksize";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Optional";
            ResumeLayout( false );
            PerformLayout();
        }
    }
}
