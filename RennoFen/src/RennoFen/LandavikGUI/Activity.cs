/*
 * Runs a three-step print submission on a worker thread and shows its progress in a small window.
 * The steps are: compress the print file, upload the archive by SFTP to a print server, and
 * finalize the session through GlobalParams.wsManager. Each step reports through UpdateStatus,
 * which marshals onto the UI thread with Invoke. A step's status picture is swapped for its
 * progress bar when the step starts, and back to a check or error icon when it ends. Steps pass
 * data through GlobalParams and the upload time fields, each runs only if the previous one
 * returned true, and the window is closed at the end whatever the outcome.
 */
#region Using directives

using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Landavik.Network;
using Landavik.Zip;
using Landavik.Components;
using RennoFen.LandavikBase;
using LANDAVIK.LandavikUtils;

using log4net;
using log4net.Appender;
using log4net.Config;

using Chilkat;

#endregion

namespace RennoFen.LandavikGUI
{
	/// <summary>
	/// Progress window for one print job. Loading it starts the worker thread, and closing it is
	/// requested from that thread once all steps have run or failed.
	/// </summary>
	public class Activity : RennoFen.LandavikBase.LandavikForm
	{
		private Landavik.Components.PlainBorderPainter plainBorderPainter1;
        private Landavik.Components.PlainBackgroundPainter plainBackgroundPainter1;
        /// <summary>
        /// Shared by all three progress bars, so changing its color or gloss changes every bar at
        /// once.
        /// </summary>
        private Landavik.Components.PlainProgressPainter plainProgressPainter1;
        private Landavik.Components.GradientGlossPainter gradientGlossPainter1;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Each progress bar sits at almost the same spot as its status picture, and only one of
        /// the pair is visible at a time.
        /// </summary>
        private ProgressBarEx prgsFinalize;
        private System.Windows.Forms.PictureBox picFinalizeStatus;
        private System.Windows.Forms.Label lblFinalize;
        private ProgressBarEx prgsPrepareFileForPrint;
        private ProgressBarEx prgsUpload;
        private System.Windows.Forms.PictureBox picUploadStatus;
        private System.Windows.Forms.PictureBox picPrepareStatus;
        private System.Windows.Forms.Label lblUploadingforprint;
        private System.Windows.Forms.Label lblPrepare;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Runs StartActivities. Every UI change made from it has to go through Invoke on this
        /// form.
        /// </summary>
        private Thread activityThread = null;
        /// <summary>
        /// Phase of a step: Initialize shows the bar, Progress sets a percentage, and Status hides
        /// the bar and shows a result image.
        /// </summary>
        private enum StatusType {Initialize, Progress, Status};
        /// <summary>
        /// Authentication has no controls and is ignored by UpdateStatus. The other three each map
        /// to one bar, picture and label pair.
        /// </summary>
        private enum ActivityType { Authentication, PrepareFilesForprint, UploadingFilesForPrint, FinalizingPreparation};
        /// <summary>
        /// Set together just before the upload loop, so a failed upload leaves both equal and
        /// yields zero seconds in Finalize.
        /// </summary>
        private DateTime uploadStartTime;
        private DateTime uploadEndTime;
        /// <summary>
        /// These delegate types mirror the signatures of the UI methods below so they can be passed
        /// to Invoke. The object[] arguments must match them in count and type.
        /// </summary>
        private delegate void InitializeActivityCallback(ProgressBarEx progress, PictureBox pic);
        private delegate void UpdateProgressCallback(ProgressBarEx progress, int value);
        private delegate void FinalizeActivityCallback(ProgressBarEx progress, PictureBox pic, Bitmap value);
        private delegate void ShowErrorMessageCallback(string error, LandavikMessageBox.MessageType messageType,string errorReport,int fileID);
        private delegate void ActivitySuccessCallback();
        private delegate void CloseActivityWindowCallback();

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when called from Dispose(). On the finalizer
			// path only the base runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Activity));
            this.plainBorderPainter1 = new Landavik.Components.PlainBorderPainter();
            this.plainBackgroundPainter1 = new Landavik.Components.PlainBackgroundPainter();
            this.gradientGlossPainter1 = new Landavik.Components.GradientGlossPainter();
            this.plainProgressPainter1 = new Landavik.Components.PlainProgressPainter();
            this.lblVersion = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.prgsFinalize = new Landavik.Components.ProgressBarEx();
            this.picFinalizeStatus = new System.Windows.Forms.PictureBox();
            this.lblFinalize = new System.Windows.Forms.Label();
            this.prgsPrepareFileForPrint = new Landavik.Components.ProgressBarEx();
            this.prgsUpload = new Landavik.Components.ProgressBarEx();
            this.picUploadStatus = new System.Windows.Forms.PictureBox();
            this.picPrepareStatus = new System.Windows.Forms.PictureBox();
            this.lblUploadingforprint = new System.Windows.Forms.Label();
            this.lblPrepare = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFinalizeStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUploadStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPrepareStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // plainBorderPainter1
            // 
            this.plainBorderPainter1.Color = System.Drawing.Color.Black;
            this.plainBorderPainter1.RoundedCorners = false;
            this.plainBorderPainter1.Style = Landavik.Components.PlainBorderPainter.PlainBorderStyle.Plain;
            // 
            // plainBackgroundPainter1
            // 
            this.plainBackgroundPainter1.Color = System.Drawing.Color.Gainsboro;
            this.plainBackgroundPainter1.GlossPainter = this.gradientGlossPainter1;
            // 
            // gradientGlossPainter1
            // 
            this.gradientGlossPainter1.AlphaHigh = 240;
            this.gradientGlossPainter1.AlphaLow = 64;
            this.gradientGlossPainter1.Angle = 90F;
            this.gradientGlossPainter1.Color = System.Drawing.Color.White;
            this.gradientGlossPainter1.PercentageCovered = 45;
            this.gradientGlossPainter1.Style = Landavik.Components.GlossStyle.Gloss;
            this.gradientGlossPainter1.Successor = null;
            // 
            // plainProgressPainter1
            // 
            this.plainProgressPainter1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.plainProgressPainter1.GlossPainter = this.gradientGlossPainter1;
            this.plainProgressPainter1.LeadingEdge = System.Drawing.Color.Empty;
            this.plainProgressPainter1.ProgressBorderPainter = null;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.ForeColor = System.Drawing.Color.Black;
            this.lblVersion.Location = new System.Drawing.Point(355, 5);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(42, 13);
            this.lblVersion.TabIndex = 15;
            this.lblVersion.Text = "Version";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.prgsFinalize);
            this.panel1.Controls.Add(this.lblVersion);
            this.panel1.Controls.Add(this.picFinalizeStatus);
            this.panel1.Controls.Add(this.lblFinalize);
            this.panel1.Controls.Add(this.prgsPrepareFileForPrint);
            this.panel1.Controls.Add(this.prgsUpload);
            this.panel1.Controls.Add(this.picUploadStatus);
            this.panel1.Controls.Add(this.picPrepareStatus);
            this.panel1.Controls.Add(this.lblUploadingforprint);
            this.panel1.Controls.Add(this.lblPrepare);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(5, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(461, 245);
            this.panel1.TabIndex = 16;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // prgsFinalize
            // 
            this.prgsFinalize.BackgroundPainter = this.plainBackgroundPainter1;
            this.prgsFinalize.BorderPainter = this.plainBorderPainter1;
            this.prgsFinalize.Location = new System.Drawing.Point(213, 200);
            this.prgsFinalize.MarqueePercentage = 25;
            this.prgsFinalize.MarqueeSpeed = 30;
            this.prgsFinalize.MarqueeStep = 1;
            this.prgsFinalize.Maximum = 100;
            this.prgsFinalize.Minimum = 0;
            this.prgsFinalize.Name = "prgsFinalize";
            this.prgsFinalize.ProgressPadding = 0;
            this.prgsFinalize.ProgressPainter = this.plainProgressPainter1;
            this.prgsFinalize.ProgressType = Landavik.Components.ProgressType.Solid;
            this.prgsFinalize.ShowPercentage = true;
            this.prgsFinalize.Size = new System.Drawing.Size(237, 23);
            this.prgsFinalize.TabIndex = 28;
            this.prgsFinalize.Value = 0;
            this.prgsFinalize.Visible = false;
            // 
            // picFinalizeStatus
            // 
            this.picFinalizeStatus.BackColor = System.Drawing.Color.Transparent;
            this.picFinalizeStatus.Location = new System.Drawing.Point(212, 188);
            this.picFinalizeStatus.Name = "picFinalizeStatus";
            this.picFinalizeStatus.Size = new System.Drawing.Size(49, 48);
            this.picFinalizeStatus.TabIndex = 27;
            this.picFinalizeStatus.TabStop = false;
            // 
            // lblFinalize
            // 
            this.lblFinalize.AutoSize = true;
            this.lblFinalize.BackColor = System.Drawing.Color.Transparent;
            this.lblFinalize.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFinalize.ForeColor = System.Drawing.Color.Black;
            this.lblFinalize.Location = new System.Drawing.Point(26, 198);
            this.lblFinalize.Name = "lblFinalize";
            this.lblFinalize.Size = new System.Drawing.Size(151, 16);
            this.lblFinalize.TabIndex = 26;
            this.lblFinalize.Text = "Finalizing preparation:";
            // 
            // prgsPrepareFileForPrint
            // 
            this.prgsPrepareFileForPrint.BackgroundPainter = this.plainBackgroundPainter1;
            this.prgsPrepareFileForPrint.BorderPainter = this.plainBorderPainter1;
            this.prgsPrepareFileForPrint.Location = new System.Drawing.Point(212, 89);
            this.prgsPrepareFileForPrint.MarqueePercentage = 25;
            this.prgsPrepareFileForPrint.MarqueeSpeed = 30;
            this.prgsPrepareFileForPrint.MarqueeStep = 1;
            this.prgsPrepareFileForPrint.Maximum = 100;
            this.prgsPrepareFileForPrint.Minimum = 0;
            this.prgsPrepareFileForPrint.Name = "prgsPrepareFileForPrint";
            this.prgsPrepareFileForPrint.ProgressPadding = 0;
            this.prgsPrepareFileForPrint.ProgressPainter = this.plainProgressPainter1;
            this.prgsPrepareFileForPrint.ProgressType = Landavik.Components.ProgressType.Solid;
            this.prgsPrepareFileForPrint.ShowPercentage = true;
            this.prgsPrepareFileForPrint.Size = new System.Drawing.Size(237, 23);
            this.prgsPrepareFileForPrint.TabIndex = 25;
            this.prgsPrepareFileForPrint.Value = 0;
            this.prgsPrepareFileForPrint.Visible = false;
            // 
            // prgsUpload
            // 
            this.prgsUpload.BackgroundPainter = this.plainBackgroundPainter1;
            this.prgsUpload.BorderPainter = this.plainBorderPainter1;
            this.prgsUpload.Location = new System.Drawing.Point(213, 145);
            this.prgsUpload.MarqueePercentage = 25;
            this.prgsUpload.MarqueeSpeed = 30;
            this.prgsUpload.MarqueeStep = 1;
            this.prgsUpload.Maximum = 100;
            this.prgsUpload.Minimum = 0;
            this.prgsUpload.Name = "prgsUpload";
            this.prgsUpload.ProgressPadding = 0;
            this.prgsUpload.ProgressPainter = this.plainProgressPainter1;
            this.prgsUpload.ProgressType = Landavik.Components.ProgressType.Solid;
            this.prgsUpload.ShowPercentage = true;
            this.prgsUpload.Size = new System.Drawing.Size(237, 23);
            this.prgsUpload.TabIndex = 24;
            this.prgsUpload.Value = 0;
            this.prgsUpload.Visible = false;
            // 
            // picUploadStatus
            // 
            this.picUploadStatus.BackColor = System.Drawing.Color.Transparent;
            this.picUploadStatus.Location = new System.Drawing.Point(212, 133);
            this.picUploadStatus.Name = "picUploadStatus";
            this.picUploadStatus.Size = new System.Drawing.Size(49, 48);
            this.picUploadStatus.TabIndex = 23;
            this.picUploadStatus.TabStop = false;
            // 
            // picPrepareStatus
            // 
            this.picPrepareStatus.BackColor = System.Drawing.Color.Transparent;
            this.picPrepareStatus.Location = new System.Drawing.Point(212, 80);
            this.picPrepareStatus.Name = "picPrepareStatus";
            this.picPrepareStatus.Size = new System.Drawing.Size(49, 48);
            this.picPrepareStatus.TabIndex = 22;
            this.picPrepareStatus.TabStop = false;
            // 
            // lblUploadingforprint
            // 
            this.lblUploadingforprint.AutoSize = true;
            this.lblUploadingforprint.BackColor = System.Drawing.Color.Transparent;
            this.lblUploadingforprint.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUploadingforprint.ForeColor = System.Drawing.Color.Black;
            this.lblUploadingforprint.Location = new System.Drawing.Point(26, 143);
            this.lblUploadingforprint.Name = "lblUploadingforprint";
            this.lblUploadingforprint.Size = new System.Drawing.Size(163, 16);
            this.lblUploadingforprint.TabIndex = 21;
            this.lblUploadingforprint.Text = "Uploading files for print:";
            // 
            // lblPrepare
            // 
            this.lblPrepare.AutoSize = true;
            this.lblPrepare.BackColor = System.Drawing.Color.Transparent;
            this.lblPrepare.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrepare.ForeColor = System.Drawing.Color.Black;
            this.lblPrepare.Location = new System.Drawing.Point(26, 89);
            this.lblPrepare.Name = "lblPrepare";
            this.lblPrepare.Size = new System.Drawing.Size(153, 16);
            this.lblPrepare.TabIndex = 20;
            this.lblPrepare.Text = "Prepare files for print:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = RennoFen.Properties.Resources.jUploaderSkyblue;
            this.pictureBox1.Location = new System.Drawing.Point(4, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(451, 239);
            this.pictureBox1.TabIndex = 29;
            this.pictureBox1.TabStop = false;
            // 
            // Activity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.ClientSize = new System.Drawing.Size(470, 254);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Activity";
            this.Text = "";
            this.TopMost = false;
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Load += new System.EventHandler(this.Activity_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFinalizeStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUploadStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPrepareStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        public Activity()
        {
            // The layout changes below must come after InitializeComponent, because they act on
            // controls it creates.
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;
            this.lblVersion.Text = LANDAVIK.LandavikUtils.GlobalConstants.AppVersion;
            // Reparenting onto the background picture makes the transparent BackColor show the
            // picture's image rather than the panel. Locations keep their numbers but are now
            // relative to pictureBox1, which sits at (4,2), so each control appears offset by 4
            // right and 2 down. The progress bars are not reparented and stay children of panel1.
            this.lblVersion.Parent = this.pictureBox1;
            this.lblPrepare.Parent = this.pictureBox1;
            this.lblUploadingforprint.Parent = this.pictureBox1;
            this.lblFinalize.Parent = this.pictureBox1;
            this.picPrepareStatus.Parent = this.pictureBox1;
            this.picFinalizeStatus.Parent = this.pictureBox1;
            this.picUploadStatus.Parent = this.pictureBox1;
            
        }

        private void Activity_Load(object sender, EventArgs e)
        {
            // The worker starts in Load rather than in the constructor, so the window handle
            // already exists when the first Invoke from the worker arrives.
            activityThread = new Thread(new ThreadStart(StartActivities));
            activityThread.Start();
        }

        /// <summary>
        /// Start of a step: hides the step's status picture and shows its bar in the same place.
        /// Null controls are skipped.
        /// </summary>
        private void InitializeActivity(ProgressBarEx progress, PictureBox pic)
        {
            if (pic != null) pic.Visible = false;
            if (progress != null) progress.Visible = true;
        }

        private void UpdateProgress(ProgressBarEx progress, int value)
        {
            // Sets the bar to the given percentage. The bar's range is 0 to 100 as set in the
            // designer.
            if (progress != null) progress.Value = value;
        }

        /// <summary>
        /// End of a step: hides the bar and shows the result image in the picture. Update repaints
        /// at once instead of waiting for the next paint message.
        /// </summary>
        private void FinalizeActivity(ProgressBarEx progress, PictureBox pic, Bitmap value)
        {
            if (progress != null) progress.Visible = false;
            if (pic != null)
            {
                pic.Visible = true;
                pic.Image = value;
                pic.Update();
            }
        }


        private void ShowErrorMessage(string error, LandavikMessageBox.MessageType messageType,string errorMessage,int errorFileID)
        {
            // Runs on the UI thread via the array overload below, with this form as the owner.
            LandavikMessageBox.Show(this, error, LandavikMessageBox.MessageType.Error, errorMessage, errorFileID);
        }
        /// <summary>
        /// This function shows a dialog box once printjob has been successfully submitted by uploader 
        /// </summary>
        private void ShowActivitySuccess()
        {
            // The success dialog is owned by this form and kept off the taskbar. This form is
            // hidden first, so only the dialog is seen.
            ActivitySuccessEx success = new ActivitySuccessEx();
            success.Owner = this;
            success.ShowInTaskbar = false;
            this.Visible = false;
            // ShowDialog is modal, so the worker's Invoke in ShowSuccess waits here until the
            // dialog is closed. Only then does ShutDownApplication close this window.
            success.ShowDialog();
        }

        /// <summary>
        /// Single entry point for worker-side progress reports. It picks the bar and picture for
        /// the step and calls Invoke, which blocks the worker until the UI thread has applied the
        /// change. For Status the value must be a Bitmap; for Progress it must be an int.
        /// </summary>
        private void UpdateStatus(ActivityType activityType, StatusType statusType, object value)
        {      
            switch (activityType)
            {
                // No controls exist for this step, so every status is accepted and nothing
                // happens.
                case ActivityType.Authentication:
                    switch (statusType)
                    {
                        case StatusType.Initialize:
                            break;
                        case StatusType.Progress:
                            break;
                        case StatusType.Status:
                            break;
                    }
                    break;
                case ActivityType.PrepareFilesForprint:
                    switch (statusType)
                    {
                        case StatusType.Initialize:
                            Utils.m_appLogger.Info("at Preparing files Initialize");
                            // Invoke rather than a direct call, because this method runs on the
                            // worker thread or in the SFTP progress callback.
                            this.Invoke(new InitializeActivityCallback(InitializeActivity), 
                                new object[] { prgsPrepareFileForPrint, picPrepareStatus });
                            break;
                        case StatusType.Progress:
                            
                            Utils.m_appLogger.Info("at Preparing files Progress");
                            // The value is boxed as object and unboxed to int when the delegate is
                            // invoked, so a non-int value fails at this point.
                            this.Invoke(new UpdateProgressCallback(UpdateProgress), new object[] { prgsPrepareFileForPrint, value });
                            break;
                        case StatusType.Status:
                            Utils.m_appLogger.Info("at Preparing files Status");
                            this.Invoke(new FinalizeActivityCallback(FinalizeActivity), 
                                new object[] { prgsPrepareFileForPrint, picPrepareStatus, value });
                            break;
                    }
                    break;
                case ActivityType.UploadingFilesForPrint:
                    switch (statusType)
                    {
                        case StatusType.Initialize:
                            Utils.m_appLogger.Info("at UploadingFilesForPrint files Initialize");
                            this.Invoke(new InitializeActivityCallback(InitializeActivity),
                                new object[] { prgsUpload, picUploadStatus });
                            break;
                        case StatusType.Progress:
                            Utils.m_appLogger.Info("at UploadingFilesForPrint files Progress");
                            this.Invoke(new UpdateProgressCallback(UpdateProgress), new object[] { prgsUpload, value });
                            break;
                        case StatusType.Status:
                            Utils.m_appLogger.Info("at UploadingFilesForPrint files End");
                            this.Invoke(new FinalizeActivityCallback(FinalizeActivity),
                                new object[] { prgsUpload, picUploadStatus, value });
                            break;
                    }
                    break;
                case ActivityType.FinalizingPreparation:
                    switch (statusType)
                    {
                        case StatusType.Initialize:
                            Utils.m_appLogger.Info("at FinalizingPreparation files Initialize");
                            this.Invoke(new InitializeActivityCallback(InitializeActivity), 
                                new object[] { prgsFinalize, picFinalizeStatus });
                            break;
                        case StatusType.Progress:
                            Utils.m_appLogger.Info("at FinalizingPreparation files Progress.");
                            this.Invoke(new UpdateProgressCallback(UpdateProgress), new object[] { prgsFinalize, value });
                            break;
                        case StatusType.Status:
                            Utils.m_appLogger.Info("at FinalizingPreparation files End.");
                            this.Invoke(new FinalizeActivityCallback(FinalizeActivity), 
                                new object[] { prgsFinalize, picFinalizeStatus, value });
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Must run on the UI thread; ShutDownApplication arranges that.
        /// </summary>
        private void CloseMe()
        {
            Utils.m_appLogger.Info("----------END----------");
            this.Close();
        }
        /// <summary>
        /// Packs the four arguments as (message, type, detail, file id) for Invoke. The array order
        /// must match ShowErrorMessageCallback, or the call fails at run time.
        /// </summary>
        private void ShowErrorMessage(object[] args)
        {
            this.Invoke(new ShowErrorMessageCallback(ShowErrorMessage), args);
        }

        private void ShowSuccess()
        {
            // Synchronous, so the worker waits here until the user closes the success dialog.
            this.Invoke(new ActivitySuccessCallback(ShowActivitySuccess), null);
        }

        private void ShutDownApplication()
        {
            // Last call on the worker. Closing through Invoke ends the form on its own thread.
            this.Invoke(new CloseActivityWindowCallback(CloseMe), null);
        }

        /// <summary>
        /// Step one: moves or copies the print file to a working name, measures it, and zips it. It
        /// sets GlobalParams.zipFilePath, zipFileName, intermediateFilePath and both size fields,
        /// which UploadFiles and Finalize read later. It returns true only when CreateZip succeeds.
        /// </summary>
        private bool CreateZipFile()
        {
            Utils.m_appLogger.Info("Inside Create zip file ");
            bool returnValue = false;
            UpdateStatus(ActivityType.PrepareFilesForprint, StatusType.Initialize, null);

			//Create a single primary zip file

            Utils.m_appLogger.Info("WDD File Name: "+ GlobalParams.wddFileName);

            UpdateStatus(ActivityType.PrepareFilesForprint, StatusType.Progress, 2);

			// zipFilePath plus zipFileName later gives the same path as zipFilePathComplete;
			// UploadFiles relies on the pair.
			GlobalParams.zipFilePath = GlobalConstants.localWorkingDir;

            UpdateStatus(ActivityType.PrepareFilesForprint, StatusType.Progress, 10);

            // Names derive from the file id: an id of 1234 gives 1234.prn as the intermediate file
            // and 1234.prn.zip as the archive, both in the local working directory.
            GlobalParams.zipFileName = Convert.ToString(GlobalParams.fileID) + ".prn.zip";
			string intermediateFileName = Convert.ToString(GlobalParams.fileID) + ".prn";
			GlobalParams.intermediateFilePath = GlobalConstants.localWorkingDir + intermediateFileName;
			string zipFilePathComplete = GlobalConstants.localWorkingDir + GlobalParams.zipFileName;

            Utils.m_appLogger.Debug("intermediateFilePath: " + GlobalParams.intermediateFilePath);
            
            Utils.m_appLogger.Debug("zipFilePathComplete: " + zipFilePathComplete);

			LandavikZip zip = new LandavikZip();

			

            // If the zip object reports errors right after construction, the step is failed
            // without touching any file.
            if (!zip.HasErrors)
            {
                zip.FileName = GlobalConstants.localWorkingDir + GlobalParams.zipFileName;
                Utils.m_appLogger.Debug("Zip File Name: " + zip.FileName);

                UpdateStatus(ActivityType.PrepareFilesForprint, StatusType.Progress, 24);

                try
                {
					System.IO.FileInfo sizeFile = new FileInfo(GlobalParams.wddFileName);
					// The original size is read before the move below, because in production the
					// source file no longer exists afterwards.
					GlobalParams.sizeBeforeCompression = (sizeFile.Length);
                    
                    // Production moves the file away; other environments copy it and keep the
                    // original. Both File.Move and File.Copy throw when the target already exists,
                    // which lands in the catch.
                    if (Utils.GetRunningEnvironment() == environment.PROD)
                    {
                        System.IO.File.Move(GlobalParams.wddFileName, GlobalParams.intermediateFilePath);
                    }
                    else
                    {
                        System.IO.File.Copy(GlobalParams.wddFileName, GlobalParams.intermediateFilePath);
                    }
                }
                catch (Exception exp)
                {

                    ShowErrorMessage(new object[] { "LANDAVIK is unable to prepare file/move for compression. Please try again later."
                        , LandavikMessageBox.MessageType.Error, exp.Message + exp.StackTrace, GlobalParams.fileID });
                    Utils.m_appLogger.Error("Unable to prepare file/move for compression" + exp.Message);
                    returnValue = false;
                    // This early return skips the final status call, so the error icon is set
                    // here.
                    UpdateStatus(ActivityType.PrepareFilesForprint, StatusType.Status, Properties.Resources.Error);
                    return returnValue;
                }

                try
                {
                    // The assignment inside the condition makes CreateZip's result the method's
                    // result. A false result without zip errors shows no message but still marks
                    // the step failed.
                    if ((returnValue = zip.CreateZip(GlobalParams.intermediateFilePath, zipFilePathComplete)))
                    {
                        Utils.m_appLogger.Info("Create Zip successful.");
                        UpdateStatus(ActivityType.PrepareFilesForprint, StatusType.Progress, 100);

                        // The archive size feeds Finalize, which reports it together with the size
                        // before compression.
                        System.IO.FileInfo sizeFile = new FileInfo(GlobalParams.zipFilePath + GlobalParams.zipFileName);
                        GlobalParams.sizeAfterCompression = (sizeFile.Length);
                        Utils.m_appLogger.Debug("Size after compression:" + GlobalParams.sizeAfterCompression.ToString());
    
                    }
                    else if (zip.HasErrors)
                    {
                        ShowErrorMessage(new object[] { "LANDAVIK is unable to prepare file/move for compression. Please try again later.", LandavikMessageBox.MessageType.Error, "Unable to compress file", GlobalParams.fileID });
                        Utils.m_appLogger.Error(zip.GetErrorMessage());
                    }


                }
                catch (Exception exp)
                {
                    ShowErrorMessage(new object[] { "An internal error occurred. Please try again later.", LandavikMessageBox.MessageType.Error, exp.Message + exp.StackTrace, GlobalParams.fileID });
                    Utils.m_appLogger.Fatal(exp.Message);
                }
            }
            else
            {
                ShowErrorMessage(new object[] { "LANDAVIK is unable to prepare file/move for compression. Please try again later.", LandavikMessageBox.MessageType.Error, zip.GetErrorMessage(), GlobalParams.fileID });
                Utils.m_appLogger.Error(zip.GetErrorMessage());
            }

            // The status icon is chosen from the final result; the early return above sets the
            // error icon itself.
            UpdateStatus(ActivityType.PrepareFilesForprint, StatusType.Status, returnValue ? Properties.Resources.check : Properties.Resources.Error);

            Utils.m_appLogger.Info("CreateZipFile return value: " + returnValue.ToString());
            return returnValue;
        }

        /// <summary>
        /// Step two: loads an SSH key for the environment, then tries each print server in turn
        /// until one upload succeeds. It records the chosen server in
        /// PrintJobsDetails.uploadedPrintServer and the upload times for Finalize.
        /// </summary>
        private bool UploadFiles()
        {
            Utils.m_appLogger.Info("Inside Upload Files");
            bool returnValue = false;

            SFTP sftp = new SFTP();            
            UpdateStatus(ActivityType.UploadingFilesForPrint, StatusType.Initialize, null);
            // The progress handler is removed at the end of the method, after the catch, so it is
            // unsubscribed whether the upload succeeds, fails or throws.
            sftp.OnProgressUpdate += new Chilkat.SFtp.PercentDoneEventHandler(sftp_OnProgressUpdate);

            // Upload from the local file to the remote file:
            string localFilepath = GlobalParams.zipFilePath + GlobalParams.zipFileName;
            // The remote name equals the local zip name, so the server receives the file as, for
            // example, 1234.prn.zip.
            string remoteFilepath = GlobalConstants.remoteDirPath + GlobalParams.zipFileName;
            Utils.m_appLogger.Debug("Local File Path:" + localFilepath);

            try
            {
                string rsaKey = string.Empty;
                Stream keyStream;
                // The key stream is chosen by environment from embedded resources. A missing
                // resource becomes an exception that the catch below reports as an internal error.
                if(GlobalConstants.runEnv == environment.PROD)
                {
                    keyStream = Utils.GetFileStream("RennoFen.rsa.id_rsa.prod");
                }
                else
                {
                    keyStream = Utils.GetFileStream("RennoFen.rsa.id_rsa");
                }
                
                if (keyStream == null) throw new Exception("Invalid authentication key!");
                rsaKey = Utils.GetRSAKey(keyStream);
                UpdateStatus(ActivityType.UploadingFilesForPrint, StatusType.Progress, 25);
                
                // An empty key skips the whole upload loop, so the method returns false without
                // showing a failure message.
                if (!string.IsNullOrEmpty(rsaKey))
                {
                    bool found = true;
                    // Tries per server come from configuration, with a default of 3. A non-numeric
                    // value makes Convert.ToInt32 throw, which goes to the catch.
                    int attempts = Convert.ToInt32(LandavikConfig.GetProperty("NoOfAttempts", "3", ref found));
                    int counter = 0;
                    string printServer = string.Empty;
                    uploadStartTime = uploadEndTime = DateTime.Now;
                    Utils.m_appLogger.Info("Upload start time:"+uploadStartTime.ToString());
                    // The outer loop ends only on a successful upload or an empty server address.
                    // With 3 tries per server and two failing servers, six tries run before a
                    // third address is asked for.
                    while (returnValue == false)
                    {
                        //Initially getnext() was used. Use it only if we need to use a circular linked list.
                        printServer = GlobalParams.pListMgr.getNextIPEx();
                        // An empty address ends the search. The failure path below then shows the
                        // submission error.
                        if (string.IsNullOrEmpty(printServer))
                        {
                            Utils.m_appLogger.Info("Cannot connect: Empty IP address.");
                            returnValue = false;
                            break;
                        }
                        counter = 0;
                        // A session still open on the previous server is closed, so the new server
                        // gets its own connection.
                        if (sftp.IsConnected) sftp.Disconnect();
						// Inner loop: up to attempts tries on one server. Both a failed connect
						// and a failed upload use up a try.
						while (returnValue == false && counter < attempts)
						{
                        	//Need to update printServer for count on local UploaderCount
                        	LANDAVIK.LandavikUtils.PrintJobsDetails.uploadedPrintServer = printServer;
                        	Utils.m_appLogger.Info("Trying to connect to server:"+LANDAVIK.LandavikUtils.PrintJobsDetails.uploadedPrintServer + " attempt #" + counter);
                        	// An existing connection is reused rather than reconnected, so a
                        	// session opened on this server stays in use on its later tries. Port
                        	// 22 and key authentication with the embedded RSA key are fixed here.
                        	if (sftp.IsConnected || sftp.ConnectX(LANDAVIK.LandavikUtils.PrintJobsDetails.uploadedPrintServer, 22, GlobalConstants.sftpUser, rsaKey))
                        	{
                            	// On success the end time is taken and the loop exits. The outer
                            	// loop also stops, because returnValue is now true.
                            	if ((returnValue = sftp.UploadFile(localFilepath, remoteFilepath)))
                            	{
									uploadEndTime = DateTime.Now;
                                    Utils.m_appLogger.Info("Upload successful at "+uploadEndTime.ToString());
                                	break;
                            	}
                            	else
                            	{
                                	Utils.m_appLogger.Info("SFTP Message=" + sftp.LastErrorMessage);
                            	}
                        	}
                        	counter++;                        
						}
                    }

                    // Disconnect runs again after all servers and tries are done, because a
                    // connection is reused across a server's tries.
                    if (sftp.IsConnected) sftp.Disconnect();

                    if (returnValue == false)
                    {
                        // Hiding the form is queued before the error message's Invoke, so the
                        // message appears with the progress window already hidden.
                        this.BeginInvoke(new MethodInvoker(delegate { this.Visible = false; }));
                        ShowErrorMessage(new object[] { "Printjob submission failed ! Please retry or contact LANDAVIK support."
                            , LandavikMessageBox.MessageType.Error, "Print submission failed from local path:" + localFilepath + " to remote path:" + remoteFilepath, GlobalParams.fileID });
                        Utils.m_appLogger.Error("Printjob submission failed ! Please retry or contact LANDAVIK support.");
                    }
                }
            }
            catch (Exception exp)
            {
                ShowErrorMessage(new object[] { "An internal error occurred. Please try again later.", LandavikMessageBox.MessageType.Error, exp.Message + exp.StackTrace, GlobalParams.fileID });
                Utils.m_appLogger.Fatal(exp.Message);
            }

            // A new delegate for the same method and target compares equal, so this removes the
            // handler added above.
            sftp.OnProgressUpdate -= new Chilkat.SFtp.PercentDoneEventHandler(sftp_OnProgressUpdate);
            UpdateStatus(ActivityType.UploadingFilesForPrint, StatusType.Status, returnValue ? Properties.Resources.check : Properties.Resources.Error);
            Utils.m_appLogger.Info("SFTP upload return value: " + returnValue.ToString());
            return returnValue;

        }

        /// <summary>
        /// Forwards the library's percent done to the upload bar; UpdateStatus marshals it onto the
        /// UI thread.
        /// </summary>
        private void sftp_OnProgressUpdate(object sender, Chilkat.PercentDoneEventArgs args)
        {
            UpdateStatus(ActivityType.UploadingFilesForPrint, StatusType.Progress, args.PercentDone);
        }

        /// <summary>
        /// Step three: reads job details from GlobalParams.prnDetails and reports the upload to the
        /// web service with sizes, file id, release code and upload duration. It returns the
        /// service's result.
        /// </summary>
        private bool Finalize()
        {
            Utils.m_appLogger.Info("Inside Finalize");
            bool returnValue = false;
            UpdateStatus(ActivityType.FinalizingPreparation, StatusType.Initialize, null);
            int totalPages = GlobalParams.prnDetails.Pages;
            string docName = GlobalParams.prnDetails.DocumentName;
            int colorCode = (int)GlobalParams.prnDetails.Color;
            int numCopies = GlobalParams.prnDetails.Copies;
            // Convert.ToInt32 turns the Duplex value into the numeric code that the service call
            // takes.
            int duplexCode = Convert.ToInt32(GlobalParams.prnDetails.Duplex);
            Utils.m_appLogger.Info("totalPages: " + totalPages.ToString());
            Utils.m_appLogger.Info("docName: " + docName);
            Utils.m_appLogger.Info("colorCode: " + colorCode.ToString());
            Utils.m_appLogger.Info("numCopies: " + numCopies.ToString());
            Utils.m_appLogger.Info("duplexCode: " + duplexCode.ToString());

            int uploadSeconds = 0;
            // Rounded to whole seconds: an upload from 10:00:00 to 10:00:07.6 gives 7.6, reported
            // as 8. Math.Round rounds halves to even, so 2.5 becomes 2.
            uploadSeconds = (int)Math.Round(uploadEndTime.Subtract(uploadStartTime).TotalSeconds);
            Utils.m_appLogger.Info("uploadSeconds: " + uploadSeconds.ToString());

            UpdateStatus(ActivityType.FinalizingPreparation, StatusType.Progress, 25);

            try
            {
                // The bar moves to 60 before the service call and jumps to 100 after it, success
                // or not.
                UpdateStatus(ActivityType.FinalizingPreparation, StatusType.Progress, 60);
                Utils.m_appLogger.Debug("sizeAfterCompression  : " + GlobalParams.sizeAfterCompression);
                  Utils.m_appLogger.Debug("uploadedPrintServer  : " + LANDAVIK.LandavikUtils.PrintJobsDetails.uploadedPrintServer);
                Utils.m_appLogger.Debug("sizeBeforeCompression  : " + GlobalParams.sizeBeforeCompression);
                Utils.m_appLogger.Debug("fileID  : " + GlobalParams.fileID);
                Utils.m_appLogger.Debug("releaseCode  : " + GlobalParams.releaseCode);
                Utils.m_appLogger.Debug("zipFileName  : " + GlobalParams.zipFileName);
                Utils.m_appLogger.Debug("docName  : " + docName);
                Utils.m_appLogger.Debug("totalPages  : " + totalPages.ToString());
                Utils.m_appLogger.Debug("colorCode  : " + colorCode.ToString());
                Utils.m_appLogger.Debug("duplexCode  : " + duplexCode.ToString());
                Utils.m_appLogger.Debug("numCopies  : " + numCopies.ToString());
                Utils.m_appLogger.Debug("uploadSeconds  : " + uploadSeconds.ToString());

                returnValue = GlobalParams.wsManager.FinalizeSession(LANDAVIK.LandavikUtils.PrintJobsDetails.uploadedPrintServer, GlobalParams.sizeAfterCompression, GlobalParams.sizeBeforeCompression, GlobalParams.fileID, GlobalParams.releaseCode, 
                    docName, GlobalParams.zipFileName, totalPages, colorCode,
                    duplexCode, numCopies, uploadSeconds,string.Empty,string.Empty);

                Utils.m_appLogger.Info("finalize upload MS return : " + returnValue.ToString());

                // On failure the service's own error text becomes the message shown to the user.
                if (returnValue == false)
                {
                        ShowErrorMessage(new object[] { GlobalParams.wsManager.LastErrorMessage, LandavikMessageBox.MessageType.Error, "FinalizeSession failed", GlobalParams.fileID });
                        Utils.m_appLogger.Error(GlobalParams.wsManager.LastErrorMessage);
                }
            }
            catch (Exception exp)
            {
                ShowErrorMessage(new object[] { "An internal error occurred. Please try again later.", LandavikMessageBox.MessageType.Error, exp.Message + exp.StackTrace, GlobalParams.fileID });
                Utils.m_appLogger.Fatal(exp.Message);
            }

            // The bar is filled even on failure; the icon set next tells the two results apart.
            UpdateStatus(ActivityType.FinalizingPreparation, StatusType.Progress, 100);
            UpdateStatus(ActivityType.FinalizingPreparation, StatusType.Status, returnValue ? Properties.Resources.check : Properties.Resources.Error);

            Utils.m_appLogger.Info("Finalize return value" + returnValue.ToString());
            return returnValue;
        }


        /// <summary>
        /// Worker thread body. Each step runs only if the previous one returned true, and each step
        /// shows its own errors. The catch here covers anything a step lets through, and
        /// ShutDownApplication runs in every case, after any success dialog has been closed.
        /// </summary>
        private void StartActivities()
        {
            try
            {
                if (CreateZipFile())
                {
                    if (UploadFiles())
                    {
                        if (Finalize())
                        {
                            ShowSuccess();
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                ShowErrorMessage(new object[] { "An internal error occurred. Please try again later.", LandavikMessageBox.MessageType.Error, exp.Message + exp.StackTrace, GlobalParams.fileID });
                Utils.m_appLogger.Fatal(exp.Message);
            }
            ShutDownApplication();
        }

        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Draws a solid blue border around the panel's client area on each repaint of the
            // panel.
            ControlPaint.DrawBorder(e.Graphics, panel1.ClientRectangle, Color.Blue, ButtonBorderStyle.Solid);

        }
	}
}
