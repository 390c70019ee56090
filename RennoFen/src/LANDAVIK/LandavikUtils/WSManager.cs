/*
 * Wraps this client's calls to the main server and print server web services. GenerateID and
 * ReportError try the environment's main URL, switch to its disaster-recovery URL after repeated
 * failures, and keep the first endpoint that answers in _webserviceUrl. FinalizeSession confirms
 * the upload with the print server first. It then calls the main server at that remembered
 * endpoint, so a GenerateID or ReportError must have succeeded earlier on the same instance.
 * Service exceptions are caught and logged, recorded in the message fields, and reported through
 * ReportError instead of being rethrown.
 */
using System;
using LANDAVIK.LandavikUtils;
using log4net;

namespace LANDAVIK.LandavikUtils
{
    public class WSManager
    {
        #region Variables
        /// <summary>
        /// Only the five-argument constructor sets this; after the parameterless one it stays
        /// empty, so ReportError then sends "Program Version:/Error:..." with no version.
        /// </summary>
        private string _version = "";
        private string _locationID = "";
        private string _subLocationID = "";
        /// <summary>
        /// GenerateID sends the negation of this flag.
        /// </summary>
        private bool _isStudentPC = false;
        private string _os = "";
        private string _paperSize = "";
        /// <summary>
        /// Full endpoint, base URL plus "/FTOP-WS/FtopWSService", of the last successful retry loop
        /// in GenerateID or ReportError. While it is empty, ReportError runs its retry loop.
        /// </summary>
        private string _webserviceUrl = "";
        /// <summary>
        /// Also holds success notes, so a non-empty value does not by itself mean a call failed.
        /// </summary>
        private string _lastErrorMessage = "";
        /// <summary>
        /// Message of the most recent caught service exception; each new failure overwrites it.
        /// </summary>
        private string _lastExceptionMessage = "";
        #endregion

        #region PublicMethods

        /// <summary>
        /// Get WS url 
        /// </summary>
        public string WSUrl
        {
            // Empty until GenerateID or ReportError has reached a server.
            get
            {
                return _webserviceUrl;
            }
        }

        /// <summary>
        /// Get the last error message
        /// </summary>
        public string LastErrorMessage
        {
            get
            {
                return _lastErrorMessage;
            }
        }

        /// <summary>
        /// To be used while generating ID
        /// </summary>
        public WSManager()
        {
        }

        /// <summary>
        /// To be used while other webservice calls
        /// </summary>
        /// <param name="locationID"></param>
        /// <param name="subLocationID"></param>
        /// <param name="isStudentPC"></param>
        /// <param name="oSType"></param>
        /// <param name="paperSize"></param>
        public WSManager(string locationID,string subLocationID,bool isStudentPC,string oSType,string paperSize)
        {
            // Every argument is logged before it is stored.
            Utils.m_appLogger.Info("Initializaing WSManager");
            Utils.m_appLogger.Info("locationID="+locationID);
            Utils.m_appLogger.Info("subLocationID=" + subLocationID);
            Utils.m_appLogger.Info("isStudentPC=" + isStudentPC);
            Utils.m_appLogger.Info("oSType=" + oSType);
            Utils.m_appLogger.Info("paperSize=" + paperSize);

            // Version of the running assembly; generateID sends it, and ReportError prefixes it to
            // every message.
            _version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
		    _locationID = locationID;
            _subLocationID = subLocationID;
		    _isStudentPC = isStudentPC;
            _os = oSType;
            _paperSize = paperSize;
        }

        /// <summary>
        /// Webservice generateID
        /// </summary>
        /// <returns></returns>
        public RennoFen.MainServer.generateIdReply GenerateID(string username, string password)
        {
            Utils.m_appLogger.Info("Inside GenerateID");
            Utils.m_appLogger.Debug("username=" + username);

            RennoFen.MainServer.FtopWSService oWS = new RennoFen.MainServer.FtopWSService();
            RennoFen.MainServer.generateIdReply oGenerateIDReply = null;
            // This is read before the retry loop, outside its try block.
            string printerName = GlobalParams.prnDetails.Driver.ToString();

            //Get the Webserivce Url (Either main or Disaster Recovery Url)
            //False for Main Url , true for Disaster recovery Url

            string strUrl = GetWebServiceUrl(false);

            // Six attempts, i = 0 to 5. Attempts 0 to 3 use the main URL. Only a failure at i = 3
            // matches i > 2 && i < 4, so attempts 4 and 5 go to the DR URL. A failure at i = 4
            // matches neither branch. A failure at i = 5 sets the error and returns null.
            for (int i = 0; i < 6 ; i++)
            {
                // The endpoint is rebuilt on each pass, so a URL switch made in the catch block
                // takes effect on the next attempt.
                oWS.Url = strUrl + "/FTOP-WS/FtopWSService";

                Utils.m_appLogger.Info("Calling webservice with url:" + oWS.Url + "Attempt#:" + i);

                try
                {
                    oGenerateIDReply = oWS.generateID(username, password, _version,_locationID, _subLocationID, !_isStudentPC, _os, _paperSize, printerName);
                    Utils.m_appLogger.Debug("Calling webservice with url:" + oWS.Url + "Successful at Attempt#:" + i);
                    // This endpoint is kept for FinalizeSession step 2 and for later ReportError
                    // calls.
                    _webserviceUrl = oWS.Url;
                    _lastErrorMessage = "Sucessfull generateID webservice call,storing Url for future use.";
                    break;
                }
                catch (Exception exp)
                {
                    _lastExceptionMessage = exp.Message;
                    //Swicth to Disaster Recovery Server if its not
                    if (i > 2 && i < 4)
                    {
                        strUrl = GetWebServiceUrl(true);//Change the URL
                        // oWS.Url still holds the failed main endpoint here; the DR URL is applied
                        // only at the top of the next pass.
                        Utils.m_appLogger.Debug("Changing webservice to DR-url:" + oWS.Url + "Attempt#:" + i);
                    }
                    else if (i > 4)//Don't  have an internet connection
                    {
                        Utils.m_appLogger.Debug("Unable to reach LANDAVIK servers. Please check your internet connection.");
                        _lastErrorMessage = "Unable to reach LANDAVIK servers. Please check your internet connection.";
                        // _webserviceUrl is still empty at this point, so this ReportError call
                        // runs its own six-attempt loop before GenerateID returns.
                        ReportError(1, "None of the urls were successful in connecting to the webservice.", "", "");
                        oGenerateIDReply = null;
                    }
                    //supressing the exception since the Url may not be correct, going for a retry
                    continue;
                }
            }
            // This is null unless some attempt returned without throwing.
            return oGenerateIDReply;            
        }


        /// <summary>
        /// Webservice finalizeFileUpload
        /// </summary>
        /// <param name="uploadedToServer"></param>
        /// <param name="size"></param>
        /// <param name="sizeBeforeCompression"></param>
        /// <param name="fileID"></param>
        /// <param name="releaseCode"></param>
        /// <param name="filename"></param>
        /// <param name="zipFileName"></param>
        /// <param name="pagesprinted"></param>
        /// <param name="color"></param>
        /// <param name="duplex"></param>
        /// <param name="numcopies"></param>
        /// <param name="uploadSeconds"></param>
        /// <param name="reserved1"></param>
        /// <param name="reserved2"></param>
        /// <returns></returns>
        public bool FinalizeSession(string uploadedToServer, float size, float sizeBeforeCompression, long fileID, string releaseCode, string filename, string zipFileName, int pagesprinted,
                int color, int duplex, int numcopies, int uploadSeconds, string reserved1, string reserved2)
        {
            // Step 1 asks the print server to finalize; step 2, on the main server, runs only when
            // step 1 returned true.
            bool result = false;
            Utils.m_appLogger.Info("Inside FinalizeSession");
            Utils.m_appLogger.Info("UploadedToServer:" + uploadedToServer);
            Utils.m_appLogger.Info("size:" + size);
            Utils.m_appLogger.Info("sizeBeforeCompression:" + sizeBeforeCompression);
            Utils.m_appLogger.Info("fileID:" + fileID);
            Utils.m_appLogger.Info("releaseCode:" + releaseCode);
            Utils.m_appLogger.Info("filename:" + filename);
            Utils.m_appLogger.Info("pagesprinted:" + pagesprinted);
            Utils.m_appLogger.Info("color:" + color);
            Utils.m_appLogger.Info("duplex:" + duplex);
            Utils.m_appLogger.Info("numcopies:" + numcopies);
            Utils.m_appLogger.Info("uploadSeconds:" + uploadSeconds);
            Utils.m_appLogger.Info("reserved1:" + reserved1);
            Utils.m_appLogger.Info("reserved2:" + reserved2);
            // Step 1 sends these two global values, not the size and zipFileName parameters.
            Utils.m_appLogger.Info("SizeAfterCompression:" + GlobalParams.sizeAfterCompression);
            Utils.m_appLogger.Info("zipFileName:" + GlobalParams.zipFileName);

            RennoFen.PrintServer.ftopPSWSDL oPS_WS = new RennoFen.PrintServer.ftopPSWSDL();
            try
            {
                // The print server comes from PrintJobsDetails.uploadedPrintServer, not from the
                // uploadedToServer parameter.
                oPS_WS.Url = Utils.getPSUrl(PrintJobsDetails.uploadedPrintServer);
                Utils.m_appLogger.Debug("finalize Step 1 , URL to be attempted : " + oPS_WS.Url);
                result = oPS_WS.finalizePSFileUpload(GlobalParams.sizeAfterCompression, GlobalParams.zipFileName, string.Empty, string.Empty);

            }
            catch (Exception ex)
            {
                result = false;
                Utils.m_appLogger.Fatal("EXCEPTION!!!-->" + ex.Message + ex.StackTrace);
                // result is false after this, so the else branch below also calls ReportError, and
                // one step 1 exception produces two reports.
                ReportError(fileID, ex.Message + ex.StackTrace, string.Empty, string.Empty);
            }

            if (result)
            {
                RennoFen.MainServer.FtopWSService oWS = new RennoFen.MainServer.FtopWSService();
                // This is reset so that only a true reply inside the loop can make the method
                // succeed.
                result = false;

                // Up to three attempts, all against the same remembered endpoint with no DR
                // switch; a false reply or an exception both lead to the next try.
                for (int i = 0; i < 3; i++)
                {
                    // This runs before the URL is assigned inside the try, so the first pass logs
                    // the proxy's default URL.
                    Utils.m_appLogger.Debug("finalize Step 2 , URL to be attempted : " + oWS.Url);

                    try
                    {
                            // This is empty unless GenerateID or ReportError succeeded earlier on
                            // this instance.
                            oWS.Url = _webserviceUrl;
                            // Note the argument order: zipFileName is passed before filename.
                            // Empty strings are sent in place of reserved1 and reserved2.
                            result = oWS.finalizeFileUpload(uploadedToServer, size, sizeBeforeCompression, fileID, releaseCode, zipFileName, filename, pagesprinted,
                            color, duplex, numcopies, uploadSeconds, string.Empty, string.Empty);
                            if (result)
                                break;
                    }

                    catch (System.Exception exp)
                    {
                        _lastExceptionMessage = exp.Message;
                        continue;
                    }
                }

                if (!result)
                {
                    Utils.m_appLogger.Error("Finalizing Step 2 failed. Please retry or contact LANDAVIK support.");
                    _lastErrorMessage = "Finalizing Step 2 failed. Please retry or contact LANDAVIK support.";

                    ReportError(fileID, "finalizeFileUpload failed. Possibilities:server not responding, client behind firewall. Url tried=" + oWS.Url, "", "");

                }
            }
            else
            {
                Utils.m_appLogger.Error("Finalizing Step 1 failed. Please retry or contact LANDAVIK support.");
                _lastErrorMessage = "Finalizing Step 1 failed. Please retry or contact LANDAVIK support.";
                ReportError(fileID, "finalizePSFileUpload failed. Possibilities:server not responding, client behind firewall.Url tried="+oPS_WS.Url, "", "");
            }

            // True only when both steps succeeded.
            return result;
        }

        /// <summary>
        /// Webservice reportError
        /// </summary>
        /// <param name="fileID"></param>
        /// <param name="errorMessage"></param>
        /// <param name="reserved1"></param>
        /// <param name="reserved2"></param>
        public void ReportError(long fileID, string errorMessage, string reserved1, string reserved2)
        {
            Utils.m_appLogger.Info("Inside reportError");
            Utils.m_appLogger.Info("fileID=" + fileID);
            Utils.m_appLogger.Info("errorMessage=" + errorMessage);
            Utils.m_appLogger.Info("reserved1=" + reserved1);
            Utils.m_appLogger.Info("reserved2=" + reserved2);

            RennoFen.MainServer.FtopWSService oWS = new RennoFen.MainServer.FtopWSService();

            // A fileID of 0 is sent as -1.
            if (fileID == 0)
                fileID = -1;
            
            errorMessage = "Program Version:"+_version+"/Error:"+errorMessage;

            //Retry on error
            if (string.IsNullOrEmpty(_webserviceUrl))
            {
                // The same schedule as GenerateID: main URL for attempts 0 to 3, then DR after a
                // failure at i = 3. There is no nested report after the last failure.
                string strUrl = GetWebServiceUrl(false);

                for (int i = 0; i < 6; i++)
                {
                    oWS.Url = strUrl + "/FTOP-WS/FtopWSService";

                    Utils.m_appLogger.Debug("Calling reportError webservice with url:" + oWS.Url + "Attempt#:" + i);

                    try
                    {
                        // The (int) cast truncates a long: 2147483648 becomes -2147483648. The
                        // bool reply is ignored, so any call that does not throw counts as
                        // success.
                        bool result = oWS.reportError((int)fileID, errorMessage, reserved1, reserved2);
                        Utils.m_appLogger.Debug("Calling webservice with url:" + oWS.Url + "Successful at Attempt#:" + i);
                        _webserviceUrl = oWS.Url;
                        _lastErrorMessage = "Sucessfull reportError webservice call,storing Url for future use.";
                        break;
                    }
                    catch (System.Exception exp)
                    {
                        _lastExceptionMessage = exp.Message;
                        if (i > 2 && i < 4)
                        {
                            strUrl = GetWebServiceUrl(true);
                            Utils.m_appLogger.Debug("Changing webservice to DR-url:" + oWS.Url + "Attempt#:" + i);
                        }
                        else if (i > 4)//Don't  have an internet connection
                        {
                            Utils.m_appLogger.Debug("Unable to reach LANDAVIK servers. Please check your internet connection.");
                            _lastErrorMessage="Unable to reach LANDAVIK servers. Please check your internet connection.";
                        }
                        continue;
                    }
                }
            }
            else
            {
                try
                {
                            // One attempt at the remembered endpoint, with no retry or DR switch;
                            // a failure is only recorded in _lastExceptionMessage.
                            oWS.Url = _webserviceUrl;
                            oWS.reportError((int)fileID, errorMessage, reserved1, reserved2);
                }
                catch (System.Exception exp)
                {
                    _lastExceptionMessage = exp.Message;
                }
            }
        }
        #endregion

        #region PrivateMethods
        /// <summary>
        /// To get the WebSerivce URl
        /// False for Main Server URL
        /// True for Disaster Recovery URL
        /// </summary>
        /// <param name="bDR"></param>
        /// <returns></returns>
        private static string GetWebServiceUrl(bool bDR)
        {
            // Returns the base URL, without the service path, from the PS_* settings that match
            // the running environment. An unrecognized environment yields "", so callers would
            // build the bare path "/FTOP-WS/FtopWSService".
            Utils.m_appLogger.Info("Inside GetWebServiceURl");
            Utils.m_appLogger.Info(bDR.ToString());
            switch (Utils.GetRunningEnvironment())
            {
                case environment.TEST:
                    return bDR == false ? RennoFen.Settings1.Default.PS_TEST_MAIN_URL : RennoFen.Settings1.Default.PS_TEST_DR_URL;
                case environment.STAGING:
                    return bDR == false ? RennoFen.Settings1.Default.PS_STAGING_MAIN_URL : RennoFen.Settings1.Default.PS_STAGING_DR_URL;
                case environment.PROD:
                    return bDR == false ? RennoFen.Settings1.Default.PS_PROD_MAIN_URL : RennoFen.Settings1.Default.PS_PROD_DR_URL;
                default:
                    return "";
            }
        }

        /// <summary>
        /// To get the WebSerivce URl
        /// False for Main Server URL
        /// True for Disaster Recovery URL
        /// </summary>
        /// <param name="bDR"></param>
        /// <returns></returns>
        private static string GetMotherShipServer(bool bDR)
        {
            // The same environment-to-URL mapping as GetWebServiceUrl, but reading the settings
            // keys without the PS_ prefix; an unrecognized environment gives an empty string.
            switch (Utils.GetRunningEnvironment())
            {
                case environment.TEST:
                    return bDR == false ? RennoFen.Settings1.Default.TEST_MAIN_URL : RennoFen.Settings1.Default.TEST_DR_URL;
                case environment.STAGING:
                    return bDR == false ? RennoFen.Settings1.Default.STAGING_MAIN_URL : RennoFen.Settings1.Default.STAGING_DR_URL;
                case environment.PROD:
                    return bDR == false ? RennoFen.Settings1.Default.PROD_MAIN_URL : RennoFen.Settings1.Default.PROD_DR_URL;
                default:
                    return string.Empty;
            }
        }
        #endregion
    }
}
