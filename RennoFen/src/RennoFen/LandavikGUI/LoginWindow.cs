/*
 * Shows a sign-in dialog and hands the chosen credentials back to its caller through the Email,
 * Password and RememberMe properties and the DialogResult. The constructor builds the controls and
 * then applies text, visibility and parent settings read through LandavikConfig. On load, a saved
 * email and decrypted password fill the boxes if both exist; otherwise the email box may be
 * pre-filled with "@" plus the configured domain. Login checks the input, completing a bare user
 * name with that domain, and closes with OK. Guest printing closes with OK and fixed guest
 * credentials, Cancel closes with Cancel, and the other sign-in button closes with Abort.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Security.Cryptography;
using LANDAVIK.LandavikUtils;
using RennoFen.LandavikBase;
using RennoFen.Properties;

namespace RennoFen.LandavikGUI
{
    public class LoginWindow : LandavikForm
    {
        private Landavik.Components.GlassButton btnLogin;
        private Landavik.Components.GlassButton btnCancel;
        private Panel panel1;
        private CheckBox checkBox1;
        private Label lblVersion;
        private Label lblUserName;
        private TextBox txtPassword;
        private Label lblPass;
        private LinkLabel lnkWebsite;
        private TextBox txtEmail;
        private PictureBox pictureBox1;
        private Panel panel_NetId;
        private Landavik.Components.GlassButton btn_guestPrinting;
        private ToolTip GuestPrintingToolTip;
        private PictureBox pictureBox2;
        private Landavik.Components.GlassButton btn_goToShibbolethWindow;

        /// <summary>
        /// Set only by SetCredentialsAndClose, so it stays null unless the dialog closed through
        /// Login or Guest Printing.
        /// </summary>
        public string Email { get; private set; } // email is the username

        public string Password { get; private set; }

        public bool RememberMe { get; private set; }

        /// <summary>
        /// Owns the tooltip created in InitializeComponent and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public LoginWindow()
        {
            // InitializeComponent must run first, since every later step reads or changes the
            // controls it creates.
            InitializeComponent();
            SetControlsText();
            SetControlsVisibility();
            SetControlsParent();
            SetGuestPrintingToolTip();
        }

        /// <summary>
        /// A few controls can be shown/hidden as specified in config.xml
        /// </summary>
        private void SetControlsVisibility()
        {
            string valueStr;
            bool boolResult = false;
      
            valueStr = LandavikConfig.GetProperty("NetIdButtonVisible", "true", ref boolResult);
            // Convert.ToBoolean accepts only "true" or "false" (any case, surrounding spaces
            // ignored) and throws FormatException for any other configured value.
            panel_NetId.Visible = Convert.ToBoolean(valueStr);

            btn_guestPrinting.Visible = Utils.IsGuestPrintingAvailable();
        }

        /// <summary>
        /// Control's text can be set by the institution, these are fetched from config.xml
        /// </summary>
        private bool SetControlsText()
        {
            bool boolResult = false;

            lblUserName.Text = LandavikConfig.GetLabel("UsernameLabel", "Email:");
            lblPass.Text = LandavikConfig.GetLabel("PasswordLabel", "Password:");
            
            // The configured alias replaces the designer text "NetID Users", so an alias of
            // "Campus" shows "Campus Users".
            btn_goToShibbolethWindow.Text = LandavikConfig.GetProperty("ShibAlias", "Shibboleth", ref boolResult) + " Users";

            lblVersion.Text = GlobalConstants.AppVersion;

            return boolResult;
        }

        /// <summary>
        /// To make sure that some of the controls don't get transparent when we make the 
        /// background picture as the TransparencyKey
        /// </summary>
        private void SetControlsParent()
        {
            lblVersion.Parent = panel1;
            btn_goToShibbolethWindow.Parent = panel_NetId;
            lnkWebsite.Parent = panel1;
        }

        /// <summary>
        /// Sets auto popup delay to 32 seconds for GuestPrinting Tooltip
        /// </summary>
        private void SetGuestPrintingToolTip()
        {
            GuestPrintingToolTip.SetToolTip(btn_guestPrinting, GlobalConstants.GuestPrintingToolTipText);
            GuestPrintingToolTip.AutoPopDelay = 32000;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            // The caller tells this outcome apart from OK (credentials set) and Abort (other
            // sign-in requested).
            DialogResult = DialogResult.Cancel;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string userId = txtEmail.Text;

            # region Log-in checks

            // The raw text is checked first, so an empty box stops here before any domain is
            // appended.
            if (CheckUserNameEmpty(userId)) return; // If the contents of the User Name box are empty, exit

            if (!IsValidEmailAddress(userId)) // IF what the user entered is invalid email try appending the domain
            {
                userId = ProcessUserId(txtEmail.Text);
                if (CheckUserNameEmpty(userId))
                {
                    // if processing the id appended wrong things then no point in moving further
                    return;
                }
            }

            if (string.IsNullOrEmpty(txtPassword.Text)) // check if password is empty or not
            {
                LandavikMessageBox.Show(this, "Please enter your password.");
                txtPassword.Focus(); // set focus back to the password box (where we were having it)
                return;
            }

            # endregion

            // RememberMe is set only on this path, so guest printing leaves it at its earlier
            // value.
            RememberMe = checkBox1.Checked; // remember user credentials for the next time              

            SetCredentialsAndClose(userId, txtPassword.Text);
        }

        private void SetCredentialsAndClose(string email, string password)
        {
            // Both properties are set before Close so the caller can read them once the dialog
            // returns.
            Email = email;
            Password = password;
            Close();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Displays error message and sets focus to username box if the contents of
        /// username are empty
        /// </summary>
        private bool CheckUserNameEmpty(string userName)
        {
            bool userNameEmpty = false;

            if (string.IsNullOrEmpty(userName))
            {
                LandavikMessageBox.Show(this, "Please enter a valid User Name.",LandavikMessageBox.MessageType.Error);
                txtEmail.Focus();
                userNameEmpty = true;
            }
            return userNameEmpty;
        }

        /// <summary>
        /// If we have an email id which is to be appeneded with domain name from config.xml
        /// check if user has entered any value besides the pre-defined value, if not return null so 
        /// no further processing happens and the control remains on this pg
        /// </summary>
        internal static string ProcessUserId(string userId)
        {
            // A null userId makes Contains throw; the exception is logged and null is returned,
            // which the caller treats as empty.
            try
            {
                if (!userId.Contains("@"))
                {
                    // Reached only for text with no "@", so the domain is appended exactly once.
                    userId = userId + "@" + LandavikConfig.GetTagValue("UniversityDomain");
                }
                else
                {
                    // even if the appended values are same as the pre fetched value it is 
                    // appended so, hence i need to mark it as invalid
                    userId = null;
                }
            }
            catch (Exception exc)
            {
                Utils.m_appLogger.Fatal(exc.Message);
            }

            return userId;
        }

        public static bool IsValidEmailAddress(string sEmail)
        {
            try
            {
                string sPattern = "^(?!\\.)(\"([^\"\\r\\\\]|\\\\[\"\\r\\\\])*\"|"
                                  + "([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\\.)\\.)*)(?<!\\.)"
                                  + "\\w+([-+.]\\w+)*"
                                  + "@[a-z0-9][\\w\\.-]*[a-z0-9]\\.[a-z][a-z\\.]*[a-z]$";

                // A null sEmail makes IsMatch throw, which the catch turns into false.
                return Regex.IsMatch(sEmail, sPattern, RegexOptions.IgnoreCase);
            }
            catch (Exception exc)
            {
                Utils.m_appLogger.Fatal(exc.Message);
                return false;
            }
        }

        private void LoginWindow_Load(object sender, EventArgs e)
        {
            // for some reason the labels and checkbox adopts the background image
            // of the form so defining explicitly here
            lblPass.Parent = pictureBox1;
            // Moving these onto pictureBox1 makes the image their background, which the form's own
            // background would otherwise replace.
            lblUserName.Parent = pictureBox1;
            checkBox1.Parent = pictureBox1;
            // The remember box is shown only when GlobalParams.IsStudentPC is true, but it is
            // still checked below when saved credentials exist.
            checkBox1.Visible = GlobalParams.IsStudentPC;

            string savedUsername = LandavikConfig.GetTagValue("Email");
            string encryptedPassword = LandavikConfig.GetTagValue("Password");
            string savedPassword;

            // The saved password is used only when both stored values are non-empty; with either
            // one missing the code falls through to the domain pre-fill.
            if (savedUsername != "" && encryptedPassword != "")
            {
                // if there is a remembered user assign that to textbox
                savedPassword = SimpleCrypto.Decrypt(
                     encryptedPassword,
                     "PASSPHRASE_PLACEHOLDER",
                     "SALT_PLACEHOLDER",
                     "SHA1",
                     2,
                     "INIT_VECTOR_16CH",
                     128); //decrypt the encrypted password

                txtEmail.Text = savedUsername;
                txtPassword.Text = savedPassword;
                checkBox1.Checked = true; // since defaulted user would be remembered
                txtEmail.Focus();
                // Returning here keeps the pre-fill below from overwriting the restored email.
                return;
            }

            // get university domain name 
            string uniDomain = LandavikConfig.GetTagValue("UniversityDomain");

            // checked if PrePopulateEmail boolean value is true
            bool boolResult = false;
            string prePopulateVal = LandavikConfig.GetProperty("PrePopulateEmail", "true", ref boolResult);
            // Like NetIdButtonVisible, this throws FormatException unless the value reads "true"
            // or "false".
            bool prePopulateEmail = Convert.ToBoolean(prePopulateVal);

            // pre-populate the email id, so user need to type just the username
            if (uniDomain != "" && prePopulateEmail)
            {
                txtEmail.Text = "@" + uniDomain;
                txtEmail.SelectionStart = 0;
            }

            txtEmail.Focus();
        }

        private void lnkRegisterNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(GlobalConstants.RegisterNowLink);
        }

        private void lnkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(GlobalConstants.WebsiteLink);
        }

        private void checkBox1_Load(object sender, EventArgs e)
        {
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel solid blue outline around the panel's client area on each repaint.
            ControlPaint.DrawBorder(e.Graphics, panel1.ClientRectangle,
                Color.Blue, ButtonBorderStyle.Solid);
        }

        private void lnkRegisterNow_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://www.printkiosk.example/user/register-user");
        }

        private void lnkWebsite_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://www.printkiosk.example/");
        }

        private void btn_goToShibbolethWindow_Click(object sender, EventArgs e)
        {
            Close();
            // Abort is the result that asks the caller for the other sign-in route rather than
            // reporting a cancel.
            DialogResult = DialogResult.Abort;
        }

        #region Guest Account

        private void btn_guestPrinting_Click(object sender, EventArgs e)
        {
            // The flag is set before the dialog closes, so it is already visible to the caller
            // when it reads the guest credentials.
            GlobalParams.FileProcessedUsingGuestAccount = true;
            SetCredentialsAndClose(GlobalConstants.GuestUserName, GlobalConstants.GuestPassword);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on explicit disposal; base.Dispose
            // runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout is suspended while the controls are configured and resumed at the end. The form
        /// sets Fuchsia as its TransparencyKey, so pixels of that color show through, and btnLogin
        /// is the AcceptButton, so Enter runs the login checks. The website link is wired to
        /// lnkWebsite_LinkClicked_1, and no event is wired to the remember check box.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginWindow));
            btnCancel = new Landavik.Components.GlassButton();
            btnLogin = new Landavik.Components.GlassButton();
            panel1 = new Panel();
            btn_guestPrinting = new Landavik.Components.GlassButton();
            panel_NetId = new Panel();
            btn_goToShibbolethWindow = new Landavik.Components.GlassButton();
            pictureBox2 = new PictureBox();
            checkBox1 = new CheckBox();
            lblVersion = new Label();
            lblUserName = new Label();
            txtPassword = new TextBox();
            lblPass = new Label();
            lnkWebsite = new LinkLabel();
            txtEmail = new TextBox();
            pictureBox1 = new PictureBox();
            GuestPrintingToolTip = new ToolTip(components);
            panel1.SuspendLayout();
            panel_NetId.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.LightGray;
            btnCancel.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCancel.ForeColor = Color.Black;
            btnCancel.Location = new Point(243, 193);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(118, 28);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnLogin
            // 
            btnLogin.BackColor = Color.LightGray;
            btnLogin.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnLogin.ForeColor = Color.Black;
            btnLogin.Location = new Point(83, 193);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new Size(118, 28);
            btnLogin.TabIndex = 3;
            btnLogin.Text = "Login";
            btnLogin.Click += new EventHandler(btnLogin_Click);
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(btn_guestPrinting);
            panel1.Controls.Add(panel_NetId);
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(btnLogin);
            panel1.Controls.Add(checkBox1);
            panel1.Controls.Add(lblVersion);
            panel1.Controls.Add(lblUserName);
            panel1.Controls.Add(txtPassword);
            panel1.Controls.Add(lblPass);
            panel1.Controls.Add(lnkWebsite);
            panel1.Controls.Add(txtEmail);
            panel1.Controls.Add(pictureBox1);
            panel1.Location = new Point(4, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(453, 341);
            panel1.TabIndex = 5;
            panel1.Paint += new PaintEventHandler(panel1_Paint);
            // 
            // btn_guestPrinting
            // 
            btn_guestPrinting.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_guestPrinting.Location = new Point(280, 262);
            btn_guestPrinting.Name = "btn_guestPrinting";
            btn_guestPrinting.Size = new Size(165, 48);
            btn_guestPrinting.TabIndex = 33;
            btn_guestPrinting.Text = "Guest Printing";
            btn_guestPrinting.Click += new EventHandler(btn_guestPrinting_Click);
            // 
            // panel_NetId
            // 
            panel_NetId.Controls.Add(btn_goToShibbolethWindow);
            panel_NetId.Controls.Add(pictureBox2);
            panel_NetId.Location = new Point(5, 255);
            panel_NetId.Name = "panel_NetId";
            panel_NetId.Size = new Size(241, 61);
            panel_NetId.TabIndex = 31;
            // 
            // btn_goToShibbolethWindow
            // 
            btn_goToShibbolethWindow.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_goToShibbolethWindow.Location = new Point(59, 7);
            btn_goToShibbolethWindow.Name = "btn_goToShibbolethWindow";
            btn_goToShibbolethWindow.Size = new Size(175, 48);
            btn_goToShibbolethWindow.TabIndex = 32;
            btn_goToShibbolethWindow.Text = "NetID Users";
            btn_goToShibbolethWindow.Click += new EventHandler(btn_goToShibbolethWindow_Click);
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.shibboleth_logo;
            pictureBox2.Location = new Point(4, 7);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(48, 48);
            pictureBox2.TabIndex = 31;
            pictureBox2.TabStop = false;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.BackColor = Color.Transparent;
            checkBox1.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            checkBox1.Location = new Point(134, 157);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(112, 20);
            checkBox1.TabIndex = 27;
            checkBox1.Text = "Remember me";
            checkBox1.UseVisualStyleBackColor = false;
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.BackColor = Color.Transparent;
            lblVersion.Font = new Font("Microsoft Sans Serif", 7.25F);
            lblVersion.ForeColor = Color.Black;
            lblVersion.Location = new Point(350, 10);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(42, 13);
            lblVersion.TabIndex = 26;
            lblVersion.Text = "Version";
            // 
            // lblUserName
            // 
            lblUserName.BackColor = Color.Transparent;
            lblUserName.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblUserName.ForeColor = Color.Black;
            lblUserName.ImageAlign = ContentAlignment.MiddleLeft;
            lblUserName.Location = new Point(8, 82);
            lblUserName.Name = "lblUserName";
            lblUserName.RightToLeft = RightToLeft.No;
            lblUserName.Size = new Size(119, 27);
            lblUserName.TabIndex = 24;
            lblUserName.Text = "Username:";
            lblUserName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtPassword
            // 
            txtPassword.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtPassword.Location = new Point(134, 124);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(287, 23);
            txtPassword.TabIndex = 19;
            txtPassword.UseSystemPasswordChar = true;
            // 
            // lblPass
            // 
            lblPass.BackColor = Color.Transparent;
            lblPass.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPass.ForeColor = Color.Black;
            lblPass.ImageAlign = ContentAlignment.MiddleLeft;
            lblPass.Location = new Point(46, 121);
            lblPass.Name = "lblPass";
            lblPass.RightToLeft = RightToLeft.No;
            lblPass.Size = new Size(81, 26);
            lblPass.TabIndex = 22;
            lblPass.Text = "Password:";
            lblPass.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lnkWebsite
            // 
            lnkWebsite.AutoSize = true;
            lnkWebsite.BackColor = Color.Transparent;
            lnkWebsite.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lnkWebsite.ForeColor = Color.White;
            lnkWebsite.LinkColor = Color.SteelBlue;
            lnkWebsite.Location = new Point(309, 317);
            lnkWebsite.Name = "lnkWebsite";
            lnkWebsite.Size = new Size(137, 16);
            lnkWebsite.TabIndex = 21;
            lnkWebsite.TabStop = true;
            lnkWebsite.Text = "www.printkiosk.example";
            lnkWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkWebsite_LinkClicked_1);
            // 
            // txtEmail
            // 
            txtEmail.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtEmail.Location = new Point(133, 85);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(288, 23);
            txtEmail.TabIndex = 18;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Resources.jUploaderSkyblue;
            pictureBox1.Location = new Point(5, 4);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(443, 245);
            pictureBox1.TabIndex = 23;
            pictureBox1.TabStop = false;
            // 
            // GuestPrintingToolTip
            // 
            GuestPrintingToolTip.Tag = "Hello";
            // 
            // LoginWindow
            // 
            AcceptButton = btnLogin;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(236, 233, 216);
            ClientSize = new Size(459, 347);
            Controls.Add(panel1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "LoginWindow";
            Text = "";
            TopMost = false;
            TransparencyKey = Color.Fuchsia;
            Load += new EventHandler(LoginWindow_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel_NetId.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
