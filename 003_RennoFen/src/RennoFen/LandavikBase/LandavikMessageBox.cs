using System.Windows.Forms;
using RennoFen.LandavikGUI;
using LANDAVIK.LandavikUtils;

namespace RennoFen.LandavikBase
{
    public class LandavikMessageBox
    {
        public static void Show(Form parent, string message)
        {
            AppMessage frmMsBox = new AppMessage(message);
            frmMsBox.Owner = parent;
            frmMsBox.ShowInTaskbar = false;
            // ShowDialog blocks until the user closes the box.
            frmMsBox.ShowDialog();
        }
        public static void Show(Form parent, string message, MessageType messageType)
        {
            AppMessage frmMsBox = new AppMessage(message, messageType);
            frmMsBox.Owner = parent;
            frmMsBox.ShowInTaskbar = false;

            frmMsBox.ShowDialog();
        }

        /// <summary>
        /// This reports the error to the service before showing the dialog, and the report call may
        /// throw when a stored URL fails.
        /// </summary>
        public static void Show(Form parent, string message, MessageType messageType, string errorReport,long errorfileID)
        {
            GlobalParams.wsManager.ReportError(errorfileID, errorReport, string.Empty, string.Empty);
            AppMessage frmMsBox = new AppMessage(message, messageType);
            frmMsBox.Owner = parent;
            frmMsBox.ShowInTaskbar = false;
            frmMsBox.StartPosition = FormStartPosition.CenterScreen;

            frmMsBox.ShowDialog();

        }

        public enum MessageType
        {
            Confirmation,
            Error,
            Information,
            Message,
            Warning
        }
    }
}
