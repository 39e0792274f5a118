using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace ConfigEditor
{
    /// <summary>
    /// Asks for a password and gives it back encrypted with the machine's data protection.
    /// </summary>
    public partial class PasswordEditor : RadForm
    {
        public PasswordEditor()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The typed password encrypted for this machine (DataProtectionScope.LocalMachine), as
        /// Base64; set when the dialog closes with OK.
        /// </summary>
        public string EncryptedPassword { get; private set; }

        #region Event handlers

        private void btnOK_Click(object sender, EventArgs e)
        {
            byte[] encrypted = ProtectedData.Protect(Encoding.UTF8.GetBytes(this.tbPassword.Text), null, DataProtectionScope.LocalMachine);
            this.EncryptedPassword = Convert.ToBase64String(encrypted);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion
    }
}
