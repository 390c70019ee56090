using System.Drawing;
using System.Windows.Forms;
using Landavik.Components;
using LANDAVIK.LandavikUtils;
using RennoFen.LandavikBase;
using RennoFen.LandavikGUI;
using Xunit;

namespace RennoFen.Tests
{
    /// <summary>
    /// The forms open under Xvfb with their controls filled from config and the job.
    /// </summary>
    public class FormTests
    {
        static readonly string Labels = "<Labels><Label id=\"UsernameLabel\">NetID name:</Label><Label id=\"PasswordLabel\">NetID password:</Label></Labels>"
            + "<UniversityDomain>university.example</UniversityDomain><UserSettings><DefaultShibLogin>False</DefaultShibLogin></UserSettings>";

        static T Shown<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void InitialScreenShowsTheAnalysedJob()
        {
            GlobalConstants.initConstants();
            GlobalParams.LocalePaperSize = PrintPaperSize.Letter;
            GlobalParams.wddFileName = TestEnv.SampleJob("0001");
            Utils.initPrintInfo(false);
            using (InitialScreen screen = Shown(new InitialScreen()))
            {
                Assert.Equal("Sample Report.docx\r\n2\r\n2\r\nLetter\r\nColor\r\nYes".Replace("\r\n", System.Environment.NewLine), FormDriver.Text(screen, "lblDetails"));
                Assert.Equal(GlobalConstants.AppVersion, FormDriver.Text(screen, "lblVersion"));
            }
        }

        [Fact]
        public void LoginWindowShowsConfiguredLabelsAndHidesGuestPrintingOnStudentPCs()
        {
            GlobalConstants.initConstants();
            TestEnv.WriteConfig(TestEnv.Prop("GuestPrintingEnabled", "true") + TestEnv.Prop("ShibAlias", "NetID"), Labels);
            foreach (bool studentPC in new[] { false, true })
            {
                GlobalParams.IsStudentPC = studentPC;
                using (LoginWindow login = Shown(new LoginWindow()))
                {
                    Assert.Equal("NetID name:", FormDriver.Text(login, "lblUserName"));
                    Assert.Equal("NetID password:", FormDriver.Text(login, "lblPass"));
                    Assert.Equal("NetID Users", FormDriver.Text(login, "btn_goToShibbolethWindow"));
                    Assert.Equal("@university.example", FormDriver.Text(login, "txtEmail"));
                    Assert.Equal(!studentPC, login.Controls.Find("btn_guestPrinting", true)[0].Visible);
                    Assert.Equal(studentPC, login.Controls.Find("checkBox1", true)[0].Visible);
                }
            }
            GlobalParams.IsStudentPC = false;
        }

        [Fact]
        public void NewFormsShowTheirConfiguredText()
        {
            GlobalConstants.initConstants();
            TestEnv.WriteConfig(TestEnv.Prop("ShibAlias", "NetID"), Labels);
            using (AppMessage message = Shown(new AppMessage("Paper size refused.", LandavikMessageBox.MessageType.Error)))
            {
                Assert.Equal("Paper size refused.", FormDriver.Text(message, "lblMessage"));
            }
            using (ShibbolethLogin shib = Shown(new ShibbolethLogin()))
            {
                Assert.Equal("NetID Users", FormDriver.Text(shib, "lblTitle"));
                Assert.Equal("NetID name:", FormDriver.Text(shib, "lblUserName"));
            }
            using (UpdateAvl update = Shown(new UpdateAvl()))
            {
                Assert.Equal(GlobalConstants.WebsiteLink, FormDriver.Text(update, "lnkWebsite"));
            }
        }

        [Fact]
        public void ProgressBarFillGrowsWithValue()
        {
            ProgressBarEx bar = new ProgressBarEx { Size = new Size(200, 20), ShowPercentage = false };
            bar.BackgroundPainter = new PlainBackgroundPainter { Color = Color.White };
            bar.ProgressPainter = new PlainProgressPainter { Color = Color.FromArgb(0, 192, 0) };
            bar.BorderPainter = new PlainBorderPainter { Color = Color.Black };
            int quarter = FilledColumns(bar, 25);
            int most = FilledColumns(bar, 75);
            Assert.InRange(quarter, 45, 55);
            Assert.InRange(most, 145, 155);
            Assert.Equal(0, FilledColumns(bar, 0));
        }

        static int FilledColumns(ProgressBarEx bar, int value)
        {
            bar.Value = value;
            using (Bitmap bitmap = new Bitmap(bar.Width, bar.Height))
            {
                bar.DrawToBitmap(bitmap, new Rectangle(0, 0, bar.Width, bar.Height));
                int filled = 0;
                for (int x = 0; x < bitmap.Width; x++)
                {
                    if (bitmap.GetPixel(x, bar.Height / 2).ToArgb() == Color.FromArgb(0, 192, 0).ToArgb()) filled++;
                }
                return filled;
            }
        }
    }
}
