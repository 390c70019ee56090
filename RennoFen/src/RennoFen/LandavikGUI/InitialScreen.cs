/*
 * Fills the labels once, when the form is built, with the program version and the current print
 * job's details, one value per line, and draws a blue panel border on every repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANDAVIK.LandavikUtils;
using RennoFen.LandavikBase;

namespace RennoFen.LandavikGUI
{
    /// <summary>
    /// Shows the analysed print job; Continue goes on to sign in, Cancel ends the program.
    /// </summary>
    public partial class InitialScreen : LandavikForm
    {
        public InitialScreen()
        {
            InitializeComponent();
            lblVersion.Text = GlobalConstants.AppVersion;
            PrintJobsDetails job = GlobalParams.prnDetails;
            // Lines run name, pages, copies, paper size from the locale setting rather than the
            // job, color, then duplex as Yes or No.
            lblDetails.Text = string.Join(Environment.NewLine, new string[] {
                job.DocumentName,
                job.Pages.ToString(),
                job.Copies.ToString(),
                GlobalParams.LocalePaperSize.ToString(),
                job.Color.ToString(),
                job.Duplex ? "Yes" : "No" });
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel1.ClientRectangle, Color.Blue, ButtonBorderStyle.Solid);
        }
    }
}
