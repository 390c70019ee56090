using System.Reflection;

namespace LANDAVIK.LandavikUtils
{
    /// <summary>
    /// Fixed values of the program; runEnv is set from LOCA.xml before initConstants runs.
    /// </summary>
    public static class GlobalConstants
    {
        public static environment runEnv = environment.TEST;
        /// <summary>
        /// Ends with a separator: file names are appended to it as they are.
        /// </summary>
        public static string localWorkingDir;
        public static string remoteDirPath;
        public static string sftpUser;
        public static string AppVersion;
        public static string WebsiteLink;
        public static string RegisterNowLink;
        public static string GuestUserName;
        public static string GuestPassword;
        public static string GuestPrintingToolTipText;

        public static void initConstants()
        {
            localWorkingDir = "c:\\landavik\\temp\\";
            remoteDirPath = "upload/";
            sftpUser = "ftop";
            AppVersion = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            WebsiteLink = "https://www.printkiosk.example/";
            RegisterNowLink = "https://www.printkiosk.example/user/register-user";
            GuestUserName = "guest@printkiosk.example";
            GuestPassword = "guest";
            GuestPrintingToolTipText = "Print without an account: release the job at any kiosk with its release code and pay there.";
        }

        public static void printConstants()
        {
            Utils.m_appLogger.Info("runEnv=" + runEnv);
            Utils.m_appLogger.Info("localWorkingDir=" + localWorkingDir);
            Utils.m_appLogger.Info("remoteDirPath=" + remoteDirPath);
            Utils.m_appLogger.Debug("sftpUser=" + sftpUser);
            Utils.m_appLogger.Info("AppVersion=" + AppVersion);
            Utils.m_appLogger.Info("WebsiteLink=" + WebsiteLink);
            Utils.m_appLogger.Info("RegisterNowLink=" + RegisterNowLink);
            Utils.m_appLogger.Debug("GuestUserName=" + GuestUserName);
        }
    }
}
