/*
 * Dialog that collects a user name and password; OK closes it with DialogResult.OK.
 */
using System.Windows.Forms;

namespace ObdeVik
{
    public partial class FormCredentials : Form
    {
        public FormCredentials()
        {
            InitializeComponent();
        }

        public string User { get { return TextBoxUser.Text; } }
        public string Password { get { return TextBoxPassword.Text; } }
    }
}
