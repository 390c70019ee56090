/*
 * Shows the program version and the download address from GlobalConstants, opens that address when
 * the link is clicked, and draws a blue panel border on every repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANDAVIK.LandavikUtils;
using RennoFen.LandavikBase;

namespace RennoFen.LandavikGUI
{
    /// <summary>
    /// Tells the user that the main server has a newer version of the program.
    /// </summary>
    public partial class UpdateAvl : LandavikForm
    {
        public UpdateAvl()
        {
            InitializeComponent();
            lblVersion.Text = GlobalConstants.AppVersion;
            lnkWebsite.Text = GlobalConstants.WebsiteLink;
        }

        private void lnkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The same constant backs the link text, so the address shown and the address opened
            // always match.
            System.Diagnostics.Process.Start(GlobalConstants.WebsiteLink);
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel1.ClientRectangle, Color.Blue, ButtonBorderStyle.Solid);
        }
    }
}
