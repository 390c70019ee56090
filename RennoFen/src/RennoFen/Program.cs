/*
 * Starts a Windows Forms program that needs a configuration file and then runs a loading screen,
 * an initial screen, a login step and the main activity window, each only if the one before it
 * succeeded. The login step alternates between a single-sign-on window and a general email window.
 * Each window reports whether authentication passed and whether the user asked to switch; on
 * student PCs a switch also stores the new default in the DefaultShibLogin tag. The normal path
 * and any exception both end in the same cleanup call.
 */
using System;
using System.Windows.Forms;

namespace RennoFen {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();

            // Checks for configuration file existence
            if (!LANDAVIK.LandavikUtils.LandavikConfig.CheckConfigFileExistence()) {
                // Without a configuration file, only this logged error dialog runs and nothing
                // else starts.
                LandavikGUI.AppMessage appMessage = new LandavikGUI.AppMessage("Program could not locate the configuration file. Please reinstall File to Print program or contact LANDAVIK support.", LandavikBase.LandavikMessageBox.MessageType.Error);
                LANDAVIK.LandavikUtils.Utils.m_appLogger.Error("Program could not locate the configuration file. Please reinstall File to Print program or contact LANDAVIK support.");
                appMessage.ShowDialog();
            }
            else // Configuration file exists.
            {
                try {
                    // Loading screen: it hides itself while it shows a rejection, which would end a
                    // modal dialog, so it runs until its check closes it.
                    LandavikGUI.LoadingScreen loadFormObj = new LandavikGUI.LoadingScreen();
                    Application.Run(loadFormObj);

                    // IsInitializeSuccess is read after Application.Run returns, so the form's
                    // state is used after it has closed; false skips straight to cleanup.
                    if (loadFormObj.IsInitializeSuccess) // loading was a success
                    {
                        // Initial screen declaration
                        LandavikGUI.InitialScreen infoFormObj = new LandavikGUI.InitialScreen();

                        // Any result other than OK, such as closing the window, skips login and
                        // goes to cleanup.
                        if (infoFormObj.ShowDialog() == DialogResult.OK)
                        {
                            // hides the initial window
                            infoFormObj.Hide();
                            LANDAVIK.LandavikUtils.Utils.m_appLogger.Info("Initial Window hidden.");

                            // Convert.ToBoolean throws unless the tag holds "True" or "False" in
                            // any case (or is null, which gives false); a throw ends up in the
                            // catch below, which logs it and cleans up.
                            bool defaultShibLogin = Convert.ToBoolean(LANDAVIK.LandavikUtils.LandavikConfig.GetTagValue("DefaultShibLogin"));
                            bool switchLoginType = false;

                            bool isLoginSuccess = false;

                            // The loop repeats only when a login window asked to switch, and the
                            // flag is flipped first. For example, starting with DefaultShibLogin
                            // true, an Abort in ShibLogin makes the next pass call GeneralLogin.
                            // Switching back and forth has no limit.
                            do {
                                if (defaultShibLogin) {
                                    isLoginSuccess = ShibLogin(out switchLoginType);
                                }
                                else {
                                    isLoginSuccess = GeneralLogin(out switchLoginType);
                                }
                                if (switchLoginType) defaultShibLogin = !defaultShibLogin;
                            } while (switchLoginType);


                            // A cancelled or failed login ends here without the activity window.
                            if (isLoginSuccess) {
                                Application.Run(new LandavikGUI.Activity()); //Activity window appears.
                            }
                        }
                    }
                    // This log line runs on every path that throws nothing, including failed
                    // loading, a non-OK initial screen or a failed login.
                    LANDAVIK.LandavikUtils.Utils.m_appLogger.Info("Program.cs>Main()>return from InitialScreen is a success");
                    LANDAVIK.LandavikUtils.Utils.cleanUpAndStopApplication();
                }
                catch (Exception exp) {
                    LANDAVIK.LandavikUtils.Utils.m_appLogger.Fatal(exp.Message + exp.StackTrace);
                    LANDAVIK.LandavikUtils.Utils.cleanUpAndStopApplication();
                }
            }
        }

        /// <summary>
        /// Shows the same login window again after each failed authentication, until one succeeds.
        /// OK with an empty email or password ends the loop like a cancel and returns false. Abort
        /// asks to switch to single-sign-on and records true as the default.
        /// </summary>
        private static bool GeneralLogin(out bool switchLoginType) {
            LandavikGUI.LoginWindow loginWindow = new LandavikGUI.LoginWindow();
            switchLoginType = false;
            bool ret = false;
            DialogResult result;

            do {
                result = loginWindow.ShowDialog();

                // RememberMe is passed on only here; ShibLogin always passes false.
                if ((result == DialogResult.OK) && (loginWindow.Email != string.Empty) && (loginWindow.Password != string.Empty)) {
                    ret = Authenticate(loginWindow.Email, loginWindow.Password, loginWindow.RememberMe);
                }
                else if (result == DialogResult.Abort) {
                    switchLoginType = true;
                    SetDefaultLoginType(true);
                    break;
                }
                else {
                    break;
                }
            }
            while (!ret);

            return ret;
        }
        /// <summary>
        /// Mirrors GeneralLogin for the single-sign-on window. Abort records false as the default,
        /// so the next start opens the general login.
        /// </summary>
        private static bool ShibLogin(out bool switchLoginType) {
            bool ret = false;
            switchLoginType = false;
            LandavikGUI.ShibbolethLogin shibbolethLogin = new LandavikGUI.ShibbolethLogin();
            DialogResult result;

            do {
                result = shibbolethLogin.ShowDialog();

                if (result == DialogResult.OK && shibbolethLogin.Email != string.Empty && shibbolethLogin.Password != string.Empty) {
                    ret = Authenticate(shibbolethLogin.Email, shibbolethLogin.Password, false);
                }
                else if (result == DialogResult.Abort) {
                    switchLoginType = true;
                    SetDefaultLoginType(false);
                    break;
                }
                else {
                    break;
                }
            }
            while (!ret);
            return ret;
        }
        /// <summary>
        /// The authentication dialog does the check. OK counts as success; any other result is
        /// failure, and the caller shows its login window again.
        /// </summary>
        private static bool Authenticate(string email, string password, bool rememberMe) {
            LandavikGUI.Authentication authentication = new LandavikGUI.Authentication(email, password, rememberMe);
            DialogResult result = authentication.ShowDialog();
            authentication.Dispose();
            if (result == DialogResult.OK) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Rewrites the tag only on student PCs and only when the stored value differs, by deleting
        /// it and recreating it under UserSettings. Any exception, including a stored value
        /// Convert.ToBoolean cannot parse, is only logged, and the caller still switches for this
        /// run.
        /// </summary>
        private static void SetDefaultLoginType(bool val) {
            try {
                if (LANDAVIK.LandavikUtils.GlobalParams.IsStudentPC && Convert.ToBoolean(LANDAVIK.LandavikUtils.LandavikConfig.GetTagValue("DefaultShibLogin")) != val) {
                    LANDAVIK.LandavikUtils.LandavikConfig.DeleteTag("DefaultShibLogin");
                    LANDAVIK.LandavikUtils.LandavikConfig.CreateTag("DefaultShibLogin", "UserSettings", val.ToString());
                }
            }
            catch {
                LANDAVIK.LandavikUtils.Utils.m_appLogger.Error("Unable to set default Login type in LOCA.xml file");
            }
        }
    }
}
