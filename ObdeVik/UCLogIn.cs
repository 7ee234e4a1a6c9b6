/*
 * Builds the login screen's behaviour: it loads stored connection settings into the fields, keeps
 * the connect button's state tied to the required fields, and starts a TLS connection through the
 * parent's tlsMgr. Two independent switches shape the screen: the radio buttons choose certificate
 * or user/password login, and the stored usepemlogin setting chooses PEM files or a PFX file with
 * password for certificate login. Settings are read in UCLogIn_Load and UpdateLogInType and
 * written back by OnClose, which also runs when focus leaves the control. A PFX file is converted
 * by ReadPfx into PEM text and written to temporary files before connecting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Drawing;
using System.IO;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;

namespace ObdeVik
{
    public partial class UCLogIn : UserControl
    {
        private FMain parent;
        /// <summary>
        /// Text boxes passed to parent.EnableButton; rebuilt by RTB_CERT_CheckedChanged and holds
        /// the IP box, the port box and either TB_Cert or TB_User.
        /// </summary>
        List<TextBox> listToCheck;
        /// <summary>
        /// Cached from the usepemlogin setting by UpdateLogInType; OnClose and the file buttons
        /// read it without querying the database again.
        /// </summary>
        bool usePem;

		/// <summary>
		/// Always null.
		/// </summary>
		public string CustomDeviceId { get => null; }
		/// <summary>
		/// Always false; passed unchanged as the last argument of tlsMgr.Connect.
		/// </summary>
		public bool IsServerMode { get => false; }

        public UCLogIn(FMain _parent)
        {
            InitializeComponent();

            ExtControl.DoubleBufferRecursive(this, true);
            parent = _parent;
            // Runs after parent is assigned, because the handler calls parent.EnableButton; it
            // also builds listToCheck before Load and the TextChanged handlers use it.
            RTB_CERT_CheckedChanged(null, null);
        }

        /// <summary>
        /// Setzt des LogIn-Fenster passend zu dem aktuellen logintype (use PEM ist true oder false)
        /// </summary>
        public void UpdateLogInType()
        {
            // In PEM mode the second box holds a key-file path shown in clear text and B_Key opens
            // a picker for it; in PFX mode it holds a masked password that is cleared here and
            // never loaded from settings.
            usePem = parent.systemDB.GetBoolSetting(colOptions.usepemlogin);
            if (usePem) {
                B_Key.Visible = true;
                L_Cert.Text = "CERT-PEM-FILE";
                L_CertPass.Text = "KEY-PEM-FILE";
                TB_Cert.Text = parent.systemDB.GetSetting(colOptions.pemcert);
                TB_CertPass.Text = parent.systemDB.GetSetting(colOptions.pemkey);
                TB_CertPass.UseSystemPasswordChar = false;
            }
            else {
                B_Key.Visible = false;
                L_Cert.Text = "CERT-PFX-FILE";
                L_CertPass.Text = "PFX-PASSWORD";
                TB_Cert.Text = parent.systemDB.GetSetting(colOptions.certpfx);
                TB_CertPass.Text = "";
                TB_CertPass.UseSystemPasswordChar = true;
            }
        }

        private void UCLogIn_Load(object sender, EventArgs e)
        {
            // Hidden while the fields are filled and shown again at the end.
            Visible = false;
            TB_SMGWIp.Text = parent.systemDB.GetSetting(colOptions.smgwip);
            TB_SMGWPort.Text = parent.systemDB.GetSetting(colOptions.smgwport);
            RTB_DIGEST.Checked = parent.systemDB.GetBoolSetting(colOptions.digest);
            // Setting these radio buttons can raise RTB_CERT_CheckedChanged, which switches the
            // visible panels and rebuilds listToCheck before the button state is evaluated below.
            RTB_CERT.Checked = !RTB_DIGEST.Checked;
            TB_User.Text = parent.systemDB.GetSetting(colOptions.user);
            UpdateLogInType();
            parent.EnableButton(B_Connect, listToCheck);
            Visible = true;
        }

        public void OnClose()
        {
            parent.systemDB.SetSetting(colOptions.smgwip, TB_SMGWIp.Text);
            parent.systemDB.SetSetting(colOptions.smgwport, TB_SMGWPort.Text);

            // Only the PEM paths or the PFX path are saved; the PFX password is not written to the
            // settings.
            if (usePem)
            {
                parent.systemDB.SetSetting(colOptions.pemcert, TB_Cert.Text);
                parent.systemDB.SetSetting(colOptions.pemkey, TB_CertPass.Text);
            }
            else
                parent.systemDB.SetSetting(colOptions.certpfx, TB_Cert.Text);

            // Stored as lowercase text, "true" or "false".
            parent.systemDB.SetSetting(colOptions.digest, RTB_DIGEST.Checked.ToString().ToLower());
            parent.systemDB.SetSetting(colOptions.user, TB_User.Text);
        }

        public override string ToString()
        {
            return "";
        }

        #region File-Handle
        /// <summary>
        /// Löst eine File-Dialog aus um das Zertifikat zu laden
        /// Je nach logintype (PEM oder PFX-File)
        /// </summary>
        private void B_CertPfx_Click(object sender, EventArgs e)
        {
            if (usePem)
                FileIO.ChooseFile(TB_Cert, "pem", "Choose Pem File");
            else
                FileIO.ChooseFile(TB_Cert, "pfx", "Choose Pfx File");
        }

        private void B_Key_Click(object sender, EventArgs e)
        {
            FileIO.ChooseFile(TB_CertPass, "pem", "Choose Pem File");
        }
        #endregion

        /// <summary>
        /// The wait cursor is set before the checks, so an early return leaves it as it is.
        /// </summary>
        private void B_Connect_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (parent.tlsMgr == null || parent.tlsMgr.tlsServer == null)
            {
                parent.LogAndStatus("TLS service not initialized!", MessageBoxIcon.Error);
                return;
            }
            // The parsed address is passed on in its normalized text form; for example TryParse
            // turns "1" into 0.0.0.1.
            if (!IPAddress.TryParse(TB_SMGWIp.Text, out IPAddress parsedIpAddress))
            {
                parent.LogAndStatus("IpAddress could not be parsed!", MessageBoxIcon.Warning);
                return;
            }

            //Je nach LogIn-Typ werden verschiedene Ordner ausgelesen
            string cert, key, port;
            // User/password login uses the default store certificate and key paths and passes the
            // credentials to tlsMgr.
            if (RTB_DIGEST.Checked)
            {
                cert = FileIO.FILEPATH_DEFAULT_STORECERT;
                key = FileIO.FILEPATH_DEFAULT_STOREKEY;
                parent.tlsMgr.User = TB_User.Text;
                parent.tlsMgr.Pass = TB_UserPass.Text;
            }
            else
            {
                if (usePem)
                {
                    cert = TB_Cert.Text;
                    key = TB_CertPass.Text;
                }
                else if (ReadPfx(TB_Cert.Text, TB_CertPass.Text, out string pem_string, out string key_string))
                {
                    cert = FileIO.WriteTemp(pem_string, ".pem");
                    key = FileIO.WriteTemp(key_string, ".pem");
                }
                else return;

                // Credentials are cleared so values from an earlier user/password attempt are not
                // reused.
                parent.tlsMgr.User = "";
                parent.tlsMgr.Pass = "";
            }
            // The port text is passed on as typed, without parsing.
            port = TB_SMGWPort.Text;
            parent.tlsMgr.Connect(cert, key, parsedIpAddress.ToString(), port, IsServerMode);
        }

        #region Tools
        /// <summary>
        /// Diese Funktion stellt die Arbeitsfläche im Mittelpunkt dar.
        /// </summary>
        private void UCLogIn_SizeChanged(object sender, EventArgs e)
        {
            // Center work panel
            P_Login.Location = new Point(P_Body.Size.Width / 6 + P_Body.Size.Width / 2 - P_Login.Width / 2
                             , P_Body.Size.Height / 2 - P_Login.Height / 2);
            // Image next to working panel
            PB1.Location = new Point(P_Body.Size.Width / 6 + P_Body.Size.Width / 2 - P_Login.Width / 2 - PB1.Size.Width
                           , 0);
        }

        #endregion
        #region TextBox
        /// <summary>
        /// Saves the current field values each time focus leaves the control.
        /// </summary>
        private void UCLogIn_Leave(object sender, EventArgs e)
        {
            OnClose();
        }

        private void TB_SMGWIp_TextChanged(object sender, EventArgs e)
        {
            parent.EnableButton(B_Connect, listToCheck);
        }

        private void TB_SMGWPort_TextChanged(object sender, EventArgs e)
        {
            parent.EnableButton(B_Connect, listToCheck);
        }

        private void TB_CertPfx_TextChanged(object sender, EventArgs e)
        {
            parent.EnableButton(B_Connect, listToCheck);
        }

        private void TB_Pass_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the password or key box starts a connection with a null sender.
            if (e.KeyCode == Keys.Return)
                B_Connect_Click(null, null);
        }

        private void TB_UserPass_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                B_Connect_Click(null, null);
        }

        private void TB_User_TextChanged(object sender, EventArgs e)
        {
            parent.EnableButton(B_Connect, listToCheck);
        }

        private void RTB_CERT_CheckedChanged(object sender, EventArgs e)
        {
            P_Cert.Visible = !RTB_DIGEST.Checked;
            P_CertPass.Visible = !RTB_DIGEST.Checked;
            P_UserPass.Visible = RTB_DIGEST.Checked;
            P_User.Visible = RTB_DIGEST.Checked;
            // A new list is built on every change, so only the field of the chosen login type
            // (certificate path or user name) counts as required, together with IP and port.
            listToCheck = new List<TextBox>();
            listToCheck.Add(TB_SMGWIp);
            listToCheck.Add(TB_SMGWPort);
            listToCheck.Add(P_Cert.Visible ? TB_Cert : TB_User);
            parent.EnableButton(B_Connect, listToCheck);
        }
        #endregion

        /// <summary>
        /// Returns true only when the PKCS#12 store holds exactly one entry; its certificate and
        /// key are exported as PEM text under that entry's alias. With any other entry count, or on
        /// an exception, both outputs are set to empty strings and false is returned.
        /// </summary>
        public static bool ReadPfx(string path, string passwd, out string cert_pem, out string key_pem)
        {
            try
            {
                FileStream fs = File.OpenRead(path);
                Pkcs12Store store = new Pkcs12Store(fs, passwd.ToCharArray());
                if (store.Count == 1)
                {
                    IEnumerator aliasEnumerator = store.Aliases.GetEnumerator();
                    aliasEnumerator.MoveNext();
                    string alias = aliasEnumerator.Current as string;
                    X509CertificateEntry cert = store.GetCertificate(alias);
                    AsymmetricKeyEntry key = store.GetKey(alias);
                    StringWriter stringWriter = new StringWriter();
                    new PemWriter(stringWriter).WriteObject(cert.Certificate);
                    cert_pem = stringWriter.ToString();
                    stringWriter = new StringWriter();
                    PemWriter keyWriter = new PemWriter(stringWriter);
                    if (key.Key.IsPrivate)
                    {
                        keyWriter.WriteObject(key.Key);
                    }
                    else
                    {
                        keyWriter.WriteObject(key.Key);
                    }
                    key_pem = stringWriter.ToString();
                    return true;
                }

            }
            catch (FileNotFoundException)
            {
                MessageBox.Show("File not found: " + path, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                // The error is told apart only by the exception message text: one containing
                // "wrong password" gets the password message, and every other failure gets the
                // bad-file message.
                if (e.Message.Contains("wrong password"))
                    MessageBox.Show("Wrong password or corrupted certificate file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Bad certificate file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            cert_pem = key_pem = "";
            return false;
        }
    }
}
