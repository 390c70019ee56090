using System;
using System.Drawing;
using System.Windows.Forms;
using LANDAVIK.LandavikUtils;
using RennoFen.LandavikBase;

namespace RennoFen.LandavikGUI
{
    /// <summary>
    /// Sign-in for single sign-on users. OK hands on the user name (with @UniversityDomain added
    /// when it has none) and password, Abort asks for the general login window, Cancel gives up.
    /// </summary>
    public partial class ShibbolethLogin : LandavikForm
    {
        public string Email { get; private set; }

        public string Password { get; private set; }

        public ShibbolethLogin()
        {
            InitializeComponent();
            bool found = false;
            lblTitle.Text = LandavikConfig.GetProperty("ShibAlias", "Shibboleth", ref found) + " Users";
            lblUserName.Text = LandavikConfig.GetLabel("UsernameLabel", "Email:");
            lblPass.Text = LandavikConfig.GetLabel("PasswordLabel", "Password:");
            lblVersion.Text = GlobalConstants.AppVersion;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string userId = txtEmail.Text.Trim();
            // As in LoginWindow: a user name that is no e-mail address gets the domain, unless it
            // already holds an '@', which makes it no valid user name.
            if (userId != string.Empty && !LoginWindow.IsValidEmailAddress(userId))
            {
                userId = LoginWindow.ProcessUserId(userId);
            }
            if (string.IsNullOrEmpty(userId))
            {
                LandavikMessageBox.Show(this, "Please enter a valid User Name.", LandavikMessageBox.MessageType.Error);
                txtEmail.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                LandavikMessageBox.Show(this, "Please enter your password.");
                txtPassword.Focus();
                return;
            }
            Email = userId;
            Password = txtPassword.Text;
            Close();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = DialogResult.Cancel;
        }

        private void btn_goToLoginWindow_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = DialogResult.Abort;
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel1.ClientRectangle, Color.Blue, ButtonBorderStyle.Solid);
        }
    }
}
