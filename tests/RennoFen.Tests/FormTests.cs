/*
 * Opens LoginWindow twice, as a staff PC and as a student PC, after writing a config with labels,
 * a university domain, a Shibboleth alias and guest printing enabled. It then checks the control
 * texts taken from that config and which of btn_guestPrinting and checkBox1 is visible.
 */
using System.Windows.Forms;
using LANDAVIK.LandavikUtils;
using RennoFen.LandavikGUI;
using Xunit;

namespace RennoFen.Tests
{
    /// <summary>
    /// The forms open under Xvfb with their controls filled from config.
    /// </summary>
    public class FormTests
    {
        static readonly string Labels = "<Labels><Label id=\"UsernameLabel\">NetID name:</Label><Label id=\"PasswordLabel\">NetID password:</Label></Labels>"
            + "<UniversityDomain>university.example</UniversityDomain><UserSettings><DefaultShibLogin>False</DefaultShibLogin></UserSettings>";

        [Fact]
        public void LoginWindowShowsConfiguredLabelsAndHidesGuestPrintingOnStudentPCs()
        {
            GlobalConstants.initConstants();
            // The expected button text "CampusID Users" comes from the ShibAlias property, and
            // "@university.example" below comes from the UniversityDomain tag.
            TestEnv.WriteConfig(TestEnv.Prop("GuestPrintingEnabled", "true") + TestEnv.Prop("ShibAlias", "CampusID"), Labels);
            foreach (bool studentPC in new[] { false, true })
            {
                GlobalParams.IsStudentPC = studentPC;
                using (LoginWindow login = new LoginWindow())
                {
                    login.Show();
                    Application.DoEvents();
                    Assert.Equal("NetID name:", FormDriver.Text(login, "lblUserName"));
                    Assert.Equal("NetID password:", FormDriver.Text(login, "lblPass"));
                    Assert.Equal("CampusID Users", FormDriver.Text(login, "btn_goToShibbolethWindow"));
                    Assert.Equal("@university.example", FormDriver.Text(login, "txtEmail"));
                    // On each pass exactly one of btn_guestPrinting and checkBox1 is visible,
                    // chosen by IsStudentPC even though guest printing is enabled.
                    Assert.Equal(!studentPC, login.Controls.Find("btn_guestPrinting", true)[0].Visible);
                    Assert.Equal(studentPC, login.Controls.Find("checkBox1", true)[0].Visible);
                }
            }
            // IsStudentPC is static, so it is reset for the tests that follow.
            GlobalParams.IsStudentPC = false;
        }
    }
}
