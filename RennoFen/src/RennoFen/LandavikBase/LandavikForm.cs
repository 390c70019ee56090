using System.Windows.Forms;

namespace RennoFen.LandavikBase
{
    /// <summary>
    /// Base of the program's windows: borderless (each form draws its own border), centred on the
    /// screen and of fixed size.
    /// </summary>
    public class LandavikForm : Form
    {
        public LandavikForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
        }
    }
}
