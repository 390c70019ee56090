/*
 * Shows a small "Analyzing print job" window and does the start-up checks on a worker thread that
 * starts when the form loads. The worker checks the config, the command-line arguments, the
 * required files and the print job. For each rejected case it hides the form, shows a modal
 * AppMessage and reports the error through wsManager with the current fileID. The form then closes
 * itself on the UI thread, and the result stays readable through IsInitializeSuccess.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using LANDAVIK.LandavikUtils;

namespace RennoFen.LandavikGUI
{
    public partial class LoadingScreen : RennoFen.LandavikBase.LandavikForm
    {
        #region class Variables
        /// <summary>
        /// Written by the worker thread once PreliminaryCheck returns. Stays false if the form is
        /// closed before the check finishes.
        /// </summary>
        private bool bSuccess = false;
        #endregion


        #region Constructor
        public LoadingScreen()
        {
            InitializeComponent();
            // The check is started from Load rather than here, so the form exists and is being
            // shown before the worker begins calling BeginInvoke and Invoke on it.
            this.Load += new EventHandler(LoadingScreen_Load);
        }
        #endregion

        #region Initial Check
        /// <summary>
        /// Instantiate 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LoadingScreen_Load(object sender, EventArgs e)
        {
            // A separate thread keeps the UI thread free to paint the loading screen while files
            // are checked and the print job is parsed.
            Thread thPrepareCheck = new Thread(new ThreadStart(fnPreliminaryCheck));
            thPrepareCheck.Start();
        }

        /// <summary>
        /// Closes the loading screen.
        /// </summary>
        private void CloseMe()
        {
            this.Close();
        }

        /// <summary>
        /// Parameterless delegate type, needed so CloseMe can be passed to Control.Invoke.
        /// </summary>
        private delegate void defaultAction();

        /// <summary>
        /// A background worker which will
        /// check for required files
        /// between local machine and the File Server
        /// </summary>
        private void fnPreliminaryCheck()
        {
            //Calling Preliminary Check Method
            bSuccess = PreliminaryCheck();

            //  For sanity reasons, if failed, try to close this screen
            try
            {
                // A false result gets a generic "Internal Error" message on top of any message
                // PreliminaryCheck already showed. Cases that already stopped the application
                // return true, so they skip this message.
                if (!bSuccess)
                {
                    this.BeginInvoke((MethodInvoker)(() => this.Visible = false));
                    AppMessage theMessage = new AppMessage("Internal Error. Application will now close.");
                    theMessage.ShowDialog();
                }

                // Invoke runs Close on the thread that owns the form and waits for it. The catch
                // below swallows any exception from showing the message or closing.
                this.Invoke(new defaultAction(CloseMe), null);
            }
            catch
            { 
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// disable all key inputs which will
        /// minimize or close the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LoadingScreen_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press is marked handled, whatever the key.
            e.Handled = true;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// To get the property of the loading screen
        /// Basically to know if it reads initializing correctly
        /// </summary>
        public bool IsInitializeSuccess
        {
            get
            {
                // Only meaningful after the worker has finished. Before that it reads the initial
                // false.
                return bSuccess;
            }
        }

        /// <summary>
        /// To initiate all the parameters required.
        /// Create folders and files needed
        /// Check the required properties in the config files
        /// General Initialization for the Application
        /// </summary>
        /// <returns></returns>
        private bool PreliminaryCheck()
        {
           
            // Both flags fall back to false through the "False" default when the property is
            // missing.
            bool bSimulate = false;
            bool bIsPCLDriver = false;
           
            LANDAVIK.LandavikUtils.Utils.m_appLogger.Info("Preliminary check");
            bool bIsValueExisting = true;
            // Both reads set the same flag, so after them it tells whether PCLEnabled was found.
            // Convert.ToBoolean throws on values other than "True" or "False".
            bSimulate = Convert.ToBoolean(LANDAVIK.LandavikUtils.LandavikConfig.GetProperty("SIMULATE", "False", ref bIsValueExisting));
            bIsPCLDriver = Convert.ToBoolean(LANDAVIK.LandavikUtils.LandavikConfig.GetProperty("PCLEnabled", "False", ref bIsValueExisting));

            LANDAVIK.LandavikUtils.Utils.m_appLogger.Debug("Simulate:" + bSimulate.ToString());
            LANDAVIK.LandavikUtils.Utils.m_appLogger.Debug("bIsPCLDriver:" + bIsPCLDriver.ToString());

            //-Can't obtain value for Driver
            if (!bIsValueExisting)
            {
                try
                {
                    // Reached when PCLEnabled was not found, even in simulate mode. Returning
                    // false makes fnPreliminaryCheck add its "Internal Error" message after this
                    // one.
                    this.BeginInvoke((MethodInvoker)(() => this.Visible = false));
                    AppMessage theMessage = new AppMessage("Unable to determine the driver used.");
                    Utils.m_appLogger.Error("Unable to determine the driver between PCL/PS..exit program.");
                    theMessage.ShowDialog();

                    // BeginInvoke needs a window handle, so one is created before the form is made
                    // visible again. The Visible call is queued only if a handle now exists.
                    this.CreateHandle();

                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke((MethodInvoker)(() => this.Visible = true));
                    }
                }
                catch { /* Do nothing if exception */ }
                return false;
            }
            else
            {
                //-Missing required arguments from KPP dispatch
                if (!bSimulate)
                {
                    // Element 0 of GetCommandLineArgs is the program itself, so the job file is
                    // the first real argument. For example, "RennoFen.exe C:\job.tmp" gives Length
                    // 2 and wddFileName "C:\job.tmp".
                    string[] sCmdLine = Environment.GetCommandLineArgs();

                    if (sCmdLine.Length < 2)
                    {
                        this.BeginInvoke((MethodInvoker)(() => this.Visible = false));
                        AppMessage theMessage = new AppMessage("The required arguments are missing.");
                        Utils.m_appLogger.Error("Required arguments missing..exit program.");
                        GlobalParams.wsManager.ReportError(GlobalParams.fileID,"Required comand line arguments missing","","");
                        theMessage.ShowDialog();

                            this.BeginInvoke((MethodInvoker)(() => this.Visible = true));
                        return false;
                    }

                    GlobalParams.wddFileName = sCmdLine[1];
                }
                else
                {
                    // In simulate mode a fixed temp file path stands in for the command-line
                    // argument, so no arguments are needed.
                    GlobalParams.wddFileName = "c:\\landavik\\temp\\WDDAF2D.tmp";
                }

                
                GlobalConstants.runEnv = Utils.GetRunningEnvironment();

                //-General Apps Initialization
                Utils.appInit();

                try
                {
                    // The three rejections below are checked in order: blank job, paper size, then
                    // page count. Each one reports, shows its message, calls
                    // cleanUpAndStopApplication and returns true, so the caller adds no second
                    // error message.
                    if (Utils.requiredFilesPresent())
                    {
                        //-Get all the Print Information. Will only include Page count and Paper Size information
                        Utils.initPrintInfo(bIsPCLDriver);

                        //If all paper size selected are blank
                        if (GlobalParams.IsPrintJobEmpty)
                        {
                            this.BeginInvoke((MethodInvoker)(() => this.Visible = false));
                            AppMessage theMessage = new AppMessage("You have selected a blank document to print.  Please select a printable document.");
                            Utils.m_appLogger.Error("All pages of the selected document are blank.Unable to continue.");
                            GlobalParams.wsManager.ReportError(GlobalParams.fileID, "All pages of the selected document are blank.Unable to continue.", string.Empty, string.Empty);
                            theMessage.ShowDialog();

                                this.BeginInvoke((MethodInvoker)(() => this.Visible = true));
                                Utils.cleanUpAndStopApplication();
                            return true;
                        }

                        if (!GlobalParams.prnDetails.HasValidPaperSize)
                        {
                            this.BeginInvoke((MethodInvoker)(() => this.Visible = false));
                            // The message names the locale's paper size twice, as the only size
                            // allowed.
                            AppMessage theMessage = new AppMessage("Please select \"" + GlobalParams.LocalePaperSize.ToString() + "\" size in LANDAVIK printer options. Paper size other than  \"" + GlobalParams.LocalePaperSize.ToString() + "\" are not allowed at this time.");                                                        
                            Utils.m_appLogger.Error("Please select \"" + GlobalParams.LocalePaperSize.ToString() + "\" size in LANDAVIK printer options. Paper size other than  \"" + GlobalParams.LocalePaperSize.ToString() + "\" are not allowed at this time.");
                            GlobalParams.wsManager.ReportError(GlobalParams.fileID, "Non acceptable page size.", "", "");
                            theMessage.ShowDialog();

                                this.BeginInvoke((MethodInvoker)(() => this.Visible = true));
                                Utils.cleanUpAndStopApplication();
                            return true;
                        }

                        //Case 1870: Reject a document with 0 pages
                        if (GlobalParams.prnDetails.Pages <= 0)
                        {
                            this.BeginInvoke((MethodInvoker)(() => this.Visible = false));
                            AppMessage theMessage = new AppMessage("The total number of pages in the document is 0. Please check your document and try again.");
                            Utils.m_appLogger.Error("Total Pages printed is zero. Please check your document.");
                            GlobalParams.wsManager.ReportError(GlobalParams.fileID, "Number of pages in the document is zero.", "", "");
                            theMessage.ShowDialog();

                                Utils.cleanUpAndStopApplication();
                                // Unlike the other rejections, this one sets Visible directly
                                // instead of through BeginInvoke.
                                this.Visible = true;
                            return true;
                        }
                    }
                    else
                    {
                        this.BeginInvoke((MethodInvoker)(() => this.Visible = false));
                        AppMessage theMessage = new AppMessage("The required print files are not present. Please contact LANDAVIK Support. (www.printkiosk.example/support)", RennoFen.LandavikBase.LandavikMessageBox.MessageType.Error);
                        Utils.m_appLogger.Error("Required Print files are not present. Please contact LANDAVIK Support (www.printkiosk.example/support)");
                        theMessage.TopMost = true;
                        theMessage.ShowDialog();

                            Utils.cleanUpAndStopApplication();
                        return true;
                    }
                }
                catch (Exception err)
                {
                    // Any exception from the file check or the print-info parsing is reported with
                    // its stack trace. Returning false then leads to the "Internal Error" message
                    // and closing the form.
                    GlobalParams.wsManager.ReportError(GlobalParams.fileID, err.Message + err.StackTrace, string.Empty, string.Empty);
                    return false;
                }
                // Reached only when the files are present and the job passes all three checks.
                return true;
            }
        }
        #endregion Private methods
    }
}
