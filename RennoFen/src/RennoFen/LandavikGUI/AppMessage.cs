using System;
using System.Drawing;
using System.Windows.Forms;
using RennoFen.LandavikBase;

namespace RennoFen.LandavikGUI
{
    /// <summary>
    /// The program's message box: the message beside an icon for its type, and an OK button.
    /// </summary>
    public partial class AppMessage : LandavikForm
    {
        public AppMessage(string message) : this(message, LandavikMessageBox.MessageType.Message)
        {
        }

        public AppMessage(string message, LandavikMessageBox.MessageType messageType)
        {
            InitializeComponent();
            lblMessage.Text = message;
            switch (messageType)
            {
                case LandavikMessageBox.MessageType.Error:
                case LandavikMessageBox.MessageType.Warning:
                    pictureBox1.Image = Properties.Resources.Error;
                    break;
                case LandavikMessageBox.MessageType.Confirmation:
                case LandavikMessageBox.MessageType.Information:
                    pictureBox1.Image = Properties.Resources.check;
                    break;
                default:
                    pictureBox1.Image = Properties.Resources.globe;
                    break;
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel1.ClientRectangle, Color.Blue, ButtonBorderStyle.Solid);
        }
    }
}
