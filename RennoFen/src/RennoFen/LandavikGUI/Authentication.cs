using System;
using System.Threading;
using System.Windows.Forms;
using LANDAVIK.LandavikUtils;
using RennoFen.LandavikBase;
using RennoFen.LandavikUtils;
using RennoFen.MainServer;

namespace RennoFen.LandavikGUI
{
    /// <summary>
    /// Signs the user in with the main server while it shows. OK: the job's file ID, release code,
    /// print servers and update flag are in GlobalParams and the remembered sign-in is stored or
    /// cleared. Cancel: the refusal has been shown and the login form comes back.
    /// </summary>
    public partial class Authentication : RennoFen.LandavikBase.LandavikForm
    {
        private string email;
        private string password;
        private bool rememberMe;

        public Authentication(string email, string password, bool rememberMe)
        {
            InitializeComponent();
            this.email = email;
            this.password = password;
            this.rememberMe = rememberMe;
            this.Load += new EventHandler(Authentication_Load);
        }

        void Authentication_Load(object sender, EventArgs e)
        {
            // The web service call runs off the UI thread so the screen can show while it waits.
            Thread thAuthenticate = new Thread(new ThreadStart(Authenticate));
            thAuthenticate.Start();
        }

        private void Authenticate()
        {
            generateIdReply reply = GlobalParams.wsManager.GenerateID(email, password);
            this.Invoke((MethodInvoker)(() => Finish(reply)));
        }

        private void Finish(generateIdReply reply)
        {
            if (reply != null && reply.success)
            {
                Utils.m_appLogger.Info("Signed in, fileID=" + reply.fileID + " print servers=" + reply.printServerList + " update available=" + reply.updateAvailable);
                GlobalParams.fileID = reply.fileID;
                GlobalParams.releaseCode = reply.releaseCode;
                GlobalParams.pListMgr = new PrintserverListManager(reply.printServerList);
                GlobalParams.IsUpdateAvailable = reply.updateAvailable;
                RememberCredentials();
                DialogResult = DialogResult.OK;
            }
            else
            {
                string message = reply != null ? reply.errorMessage : GlobalParams.wsManager.LastErrorMessage;
                Utils.m_appLogger.Error("Sign-in failed: " + message);
                LandavikMessageBox.Show(this, message, LandavikMessageBox.MessageType.Error);
                DialogResult = DialogResult.Cancel;
            }
            Close();
        }

        /// <summary>
        /// Keeps the user name and the encrypted password in LOCA.xml for LoginWindow to fill in
        /// next time, or removes them.
        /// </summary>
        private void RememberCredentials()
        {
            LandavikConfig.DeleteTag("Email");
            LandavikConfig.DeleteTag("Password");
            if (rememberMe)
            {
                LandavikConfig.CreateTag("Email", "UserSettings", email);
                LandavikConfig.CreateTag("Password", "UserSettings", SimpleCrypto.Encrypt(
                     password,
                     "PASSPHRASE_PLACEHOLDER",
                     "SALT_PLACEHOLDER",
                     "SHA1",
                     2,
                     "INIT_VECTOR_16CH",
                     128));
            }
        }
    }
}
