using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LANDAVIK.LandavikUtils;
using RennoFen.LandavikBase;

namespace RennoFen.LandavikGUI
{
    public partial class ActivitySuccessEx : LandavikForm
    {

        #region Constructor
        public ActivitySuccessEx()
        {
            InitializeComponent();
            // The release code must be set in GlobalParams before this form is built, because it
            // is read only once, here.
            lblReleaseCode.Text = LANDAVIK.LandavikUtils.GlobalParams.releaseCode;

            // The labels are re-parented onto the picture box so their transparent backgrounds
            // show the image behind them rather than the form.
            lblReleaseCode.Parent = pictureBox1;
            lblReleasecodename.Parent = pictureBox1;
            lblCampusCardToRelease.Parent = pictureBox1;
            lblLoginToRelease.Parent = pictureBox1;
            lblReleaseCodeInstruction.Parent = pictureBox1;
            lblConditionToRelease.Parent = pictureBox1;
            lblLandavikWays.Parent = pictureBox1;
            lblVersion.Parent = panel1;
            lblVersion.Text = LANDAVIK.LandavikUtils.GlobalConstants.AppVersion;

            // Brings the form to the front once shown, since it is opened by a background helper and
            // might otherwise sit behind other windows. Taking the handle here already would make Mono
            // recreate it when Activity sets ShowInTaskbar, leaving an Exit button that neither paints
            // nor takes clicks.
            this.Shown += delegate { SetForegroundWindow(this.Handle); };
            SetPrintJobReleaseInstructions();
        }
        #endregion

        #region Private Methods

        [DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Set the instructions on the screen as to how the print job can be released
        /// </summary>          
        private void SetPrintJobReleaseInstructions()
        {
            // Guest jobs can only be released by code and payment, so the login, card and
            // condition lines are hidden and the main text is enlarged to fill their space.
            if (LANDAVIK.LandavikUtils.GlobalParams.FileProcessedUsingGuestAccount)
            {
                lblLandavikWays.Size = new Size(399, 45);
                lblLandavikWays.Location = new Point(38, 100);
                lblLandavikWays.Text = "Go to any kiosk, tap the Release Code button, and enter the Release Code shown below. Select a payment method to print your document.";
                lblReleaseCodeInstruction.Visible = false;
                lblLoginToRelease.Visible = false;
                lblCampusCardToRelease.Visible = false;
                lblConditionToRelease.Visible = false;
            }
            else
            {
                // The login line is moved to close the gap left above it before the configured
                // text is loaded.
                lblLoginToRelease.Location = new Point(34, 135);
                GetInstructionsToRelease();
            }
        }

        /// <summary>
        /// Get the instructions to release the print job from the landavik config
        /// If the property is not defined in landavik config , will set the default instructions in the property file.
        /// Update the method to also check for the property in the landavik config
        /// </summary>
        private void GetInstructionsToRelease()
        {
            try
            {
                bool found = false;
                // Each instruction line comes from config with "" as the default, so a missing key
                // leaves that line blank. A failure part-way keeps the lines already set and
                // leaves the designer text on the rest.
                lblReleaseCodeInstruction.Text = LANDAVIK.LandavikUtils.LandavikConfig.GetProperty("Instruction1","",ref found);
                lblLoginToRelease.Text = LANDAVIK.LandavikUtils.LandavikConfig.GetProperty("Instruction2","",ref found);
                lblCampusCardToRelease.Text = LANDAVIK.LandavikUtils.LandavikConfig.GetProperty("Instruction3","",ref found);
                lblConditionToRelease.Text = LANDAVIK.LandavikUtils.LandavikConfig.GetProperty("Condition","",ref found);                
            }
            catch (Exception exc)
            {
                Utils.m_appLogger.Error(exc.Message);
                return;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// attach the close event for the application once the user clicks the close button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // When an update is available, the update form is shown before this one closes; it is
            // modal, because the program ends once this form and Activity have closed.
            if (GlobalParams.IsUpdateAvailable)
            {
                UpdateAvl updateFrm = new UpdateAvl();
                updateFrm.ShowDialog();
                this.Close();
            }
            else
            {
                this.Close();
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel1.ClientRectangle, Color.Blue, ButtonBorderStyle.Solid);
        }

        private void lnkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(GlobalConstants.WebsiteLink);
        }

        #endregion
    }
}
