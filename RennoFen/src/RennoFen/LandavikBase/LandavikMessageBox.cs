/*
 * Shows messages as modal AppMessage dialogs owned by the given form and kept out of the taskbar,
 * disposing each one once it closes. The error-report overload first sends the report through the
 * shared GlobalParams.wsManager, so the user waits for that call, which may try several server
 * URLs, before the box appears.
 */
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
            // A form shown with ShowDialog is not disposed when closed, so it is released here.
            frmMsBox.Dispose();
        }
        public static void Show(Form parent, string message, MessageType messageType)
        {
            AppMessage frmMsBox = new AppMessage(message, messageType);
            frmMsBox.Owner = parent;
            frmMsBox.ShowInTaskbar = false;

            frmMsBox.ShowDialog();
            frmMsBox.Dispose();
        }

        /// <summary>
        /// This reports the error to the service before showing the dialog.
        /// </summary>
        public static void Show(Form parent, string message, MessageType messageType, string errorReport,long errorfileID)
        {
            // ReportError sends an errorfileID of 0 as -1 and adds the program version to the
            // report.
            GlobalParams.wsManager.ReportError(errorfileID, errorReport, string.Empty, string.Empty);
            AppMessage frmMsBox = new AppMessage(message, messageType);
            frmMsBox.Owner = parent;
            frmMsBox.ShowInTaskbar = false;
            // Only this overload centers the box on the screen.
            frmMsBox.StartPosition = FormStartPosition.CenterScreen;

            frmMsBox.ShowDialog();
            frmMsBox.Dispose();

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
