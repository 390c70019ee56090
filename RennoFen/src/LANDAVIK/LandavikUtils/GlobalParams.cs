using System;
using RennoFen.LandavikUtils;

namespace LANDAVIK.LandavikUtils
{
    /// <summary>
    /// Values of the print job in hand, shared by the screens from the loading screen to the upload.
    /// </summary>
    public static class GlobalParams
    {
        /// <summary>
        /// Made at once, so the loading screen can report errors before initParams has run.
        /// </summary>
        public static WSManager wsManager = new WSManager();
        public static PrintJobsDetails prnDetails = new PrintJobsDetails();
        public static PrintserverListManager pListMgr = null;

        public static int fileID = 0;
        public static string releaseCode = string.Empty;
        public static string wddFileName = string.Empty;
        public static string dsfFileName = string.Empty;
        public static string intermediateFilePath = string.Empty;
        public static string zipFilePath = string.Empty;
        public static string zipFileName = string.Empty;
        public static long sizeBeforeCompression = 0;
        public static long sizeAfterCompression = 0;

        public static bool IsPrintJobEmpty = false;
        public static bool IsStudentPC = false;
        public static bool FileProcessedUsingGuestAccount = false;
        public static bool IsUpdateAvailable = false;
        public static PrintPaperSize LocalePaperSize = PrintPaperSize.Letter;
        public static string PSSelectionLogic = string.Empty;

        /// <summary>
        /// Reads the machine's settings from LOCA.xml and makes the web service manager that sends
        /// them with its calls.
        /// </summary>
        public static void initParams()
        {
            bool found = false;
            IsStudentPC = Convert.ToBoolean(LandavikConfig.GetProperty("StudentLabPC", "False", ref found));
            LocalePaperSize = (PrintPaperSize)Enum.Parse(typeof(PrintPaperSize), LandavikConfig.GetProperty("PaperSize", "Letter", ref found), true);
            PSSelectionLogic = LandavikConfig.GetProperty("PSSelectionLogic", string.Empty, ref found);
            string locationID = LandavikConfig.GetProperty("LocationID", string.Empty, ref found);
            string subLocationID = LandavikConfig.GetProperty("SubLocationID", string.Empty, ref found);

            Utils.m_appLogger.Info("IsStudentPC=" + IsStudentPC + " LocalePaperSize=" + LocalePaperSize + " PSSelectionLogic=" + PSSelectionLogic);
            wsManager = new WSManager(locationID, subLocationID, IsStudentPC, Environment.OSVersion.ToString(), LocalePaperSize.ToString());
        }
    }
}
