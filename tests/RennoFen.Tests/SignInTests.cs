/*
 * Configures a student or staff PC, rebuilds GlobalConstants and GlobalParams, then signs in
 * through GlobalParams.wsManager, the Authentication form and Program's private login methods.
 * Each test checks the records the server writes and the values LandavikConfig stores. The tests
 * queue on FormDriver the typing and button clicks for the forms the login code opens, and check
 * Done afterwards. Server URLs live in the shared Settings1.Default, so the test that changes them
 * puts them back.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LANDAVIK.LandavikUtils;
using RennoFen.LandavikGUI;
using RennoFen.MainServer;
using Xunit;

namespace RennoFen.Tests
{
    /// <summary>
    /// Sign-in against the running server stand-in, through WSManager and the forms as Program
    /// joins them.
    /// </summary>
    public class SignInTests
    {
        /// <summary>
        /// The full sign-in name; the Shibboleth test types only "student" and expects the domain
        /// to be added to give this.
        /// </summary>
        public const string User = "student@university.example";
        static readonly string Settings = "<UniversityDomain>university.example</UniversityDomain><UserSettings><DefaultShibLogin>False</DefaultShibLogin></UserSettings>";

        internal static void Configure(bool studentPC = false)
        {
            // The config is written first, then constants and params are rebuilt, giving each test
            // a fresh GlobalParams.wsManager.
            TestEnv.WriteConfig(TestEnv.Prop("Environment", "TEST") + TestEnv.Prop("StudentLabPC", studentPC.ToString()), Settings);
            GlobalConstants.initConstants();
            GlobalParams.initParams();
        }

        [Fact]
        public void GenerateIdIssuesAFileIdAndReleaseCodeOrRefusesAndErrorsAreRecorded()
        {
            Configure();
            generateIdReply reply = GlobalParams.wsManager.GenerateID(User, "secret");
            Assert.True(reply.success);
            Assert.Equal("127.0.0.2", reply.printServerList);
            Assert.True(reply.updateAvailable);
            // The release code is exactly six digits, and the server records fileID, release code
            // and user, tab-separated, in issued.txt.
            Assert.Matches("^[0-9]{6}$", reply.releaseCode);
            Assert.Contains(reply.fileID + "\t" + reply.releaseCode + "\t" + User, File.ReadAllText(TestEnv.Records + "issued.txt"));

            reply = GlobalParams.wsManager.GenerateID(User, "wrong");
            Assert.False(reply.success);
            Assert.Equal("Invalid user name or password.", reply.errorMessage);

            string message = "test error " + Guid.NewGuid();
            // The recorded line joins the code, "Program Version:" with this assembly's version,
            // and "/Error:" with the message; a GUID keeps the message unique.
            GlobalParams.wsManager.ReportError(4242, message, "", "");
            Assert.Contains("4242\tProgram Version:" + typeof(WSManager).Assembly.GetName().Version + "/Error:" + message, File.ReadAllText(TestEnv.Records + "errors.log"));
        }

        [Fact]
        public void MainUrlDownFallsToDisasterRecoveryAndNoServerGivesNull()
        {
            Configure();
            Settings1 settings = Settings1.Default;
            string main = settings.PS_TEST_MAIN_URL, dr = settings.PS_TEST_DR_URL;
            try
            {
                // Points the main URL at a local port expected to fail, so GenerateID must fall
                // back to the disaster-recovery URL, whose service path is checked next.
                settings["PS_TEST_MAIN_URL"] = "http://127.0.0.1:9";
                Assert.True(GlobalParams.wsManager.GenerateID(User, "secret").success);
                Assert.Equal(dr + "/FTOP-WS/FtopWSService", GlobalParams.wsManager.WSUrl);

                settings["PS_TEST_DR_URL"] = "http://127.0.0.1:9";
                // A new WSManager with both URLs failing returns null instead of a reply and logs
                // that no URL worked.
                WSManager down = new WSManager("1", "1", false, "os", "Letter");
                long before = TestEnv.Length(TestEnv.UploaderLog);
                Assert.Null(down.GenerateID(User, "secret"));
                Assert.Equal("Unable to reach LANDAVIK servers. Please check your internet connection.", down.LastErrorMessage);
                Assert.Contains("None of the urls were successful", TestEnv.WrittenSince(TestEnv.UploaderLog, before));
            }
            finally
            {
                // Settings1.Default is shared, so both URLs are restored even when an assertion
                // fails.
                settings["PS_TEST_MAIN_URL"] = main;
                settings["PS_TEST_DR_URL"] = dr;
            }
        }

        [Fact]
        public void RememberMeStoresTheSignInForTheNextLoginWindow()
        {
            Configure(true);
            // With remember-me set, the sign-in stores the email and a password that is not the
            // plain text, and the next LoginWindow shows both and ticks checkBox1.
            Assert.Equal(DialogResult.OK, SignIn(User, true));
            Assert.Equal(User, LandavikConfig.GetTagValue("Email"));
            Assert.NotEqual("secret", LandavikConfig.GetTagValue("Password"));
            using (LoginWindow login = new LoginWindow())
            {
                login.Show();
                Application.DoEvents();
                Assert.Equal(User, FormDriver.Text(login, "txtEmail"));
                Assert.Equal("secret", FormDriver.Text(login, "txtPassword"));
                Assert.True(((CheckBox)login.Controls.Find("checkBox1", true)[0]).Checked);
            }
            // Signing in without remember-me clears both stored values to empty strings.
            Assert.Equal(DialogResult.OK, SignIn(User, false));
            Assert.Equal("", LandavikConfig.GetTagValue("Email"));
            Assert.Equal("", LandavikConfig.GetTagValue("Password"));
        }

        /// <summary>
        /// Signs in through the Authentication form, as Program does after a login form.
        /// </summary>
        internal static DialogResult SignIn(string user, bool rememberMe)
        {
            using (new FormDriver())
            {
                // The dialog is shown while the driver is alive, and the driver is disposed once
                // ShowDialog returns.
                return new Authentication(user, "secret", rememberMe).ShowDialog();
            }
        }

        internal static bool Login(string method, out bool switchLoginType)
        {
            // Reflection writes an out or ref argument back into the args array, so its single
            // slot is read after Invoke to get switchLoginType.
            object[] args = { false };
            bool signedIn = (bool)typeof(Program).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
            switchLoginType = (bool)args[0];
            return signedIn;
        }

        [Fact]
        public void LoginLoopRefusesThenSignsInAndSwitchesBetweenTheForms()
        {
            Configure(true);
            // fileID is zeroed so the later NotEqual proves this sign-in set it.
            GlobalParams.fileID = 0;
            bool switchLoginType;
            // An empty password, then a wrong one: each login click is answered by an AppMessage
            // closed with OK before the form is tried again.
            using (FormDriver driver = new FormDriver()
                .Then<LoginWindow>(f => { f.Controls.Find("txtEmail", true)[0].Text = "student"; f.Controls.Find("txtPassword", true)[0].Text = ""; })
                .Click<LoginWindow>("btnLogin")
                .Click<AppMessage>("btnOK")
                .Then<LoginWindow>(f => f.Controls.Find("txtPassword", true)[0].Text = "wrong")
                .Click<LoginWindow>("btnLogin")
                .Click<AppMessage>("btnOK")
                .Then<LoginWindow>(f => { f.Controls.Find("txtEmail", true)[0].Text = "student"; f.Controls.Find("txtPassword", true)[0].Text = "secret"; })
                .Click<LoginWindow>("btnLogin"))
            {
                // Done confirms that every queued step ran before the third, correct sign-in ended
                // the loop.
                Assert.True(Login("GeneralLogin", out switchLoginType));
                Assert.True(driver.Done);
            }
            Assert.False(switchLoginType);
            Assert.NotEqual(0, GlobalParams.fileID);

            using (new FormDriver().Click<LoginWindow>("btn_goToShibbolethWindow"))
            {
                // Switching forms returns false with switchLoginType set and saves
                // DefaultShibLogin as True; switching back sets it to False again.
                Assert.False(Login("GeneralLogin", out switchLoginType));
            }
            Assert.True(switchLoginType);
            Assert.Equal("True", LandavikConfig.GetTagValue("DefaultShibLogin"));

            using (new FormDriver().Click<ShibbolethLogin>("btn_goToLoginWindow"))
            {
                Assert.False(Login("ShibLogin", out switchLoginType));
            }
            Assert.True(switchLoginType);
            Assert.Equal("False", LandavikConfig.GetTagValue("DefaultShibLogin"));
        }

        [Fact]
        public void ShibbolethLoginAddsTheDomainToAUserNameAndSignsIn()
        {
            Configure();
            GlobalParams.fileID = 0;
            bool switchLoginType;
            using (FormDriver driver = new FormDriver()
                .Then<ShibbolethLogin>(f => { f.Controls.Find("txtEmail", true)[0].Text = "student"; f.Controls.Find("txtPassword", true)[0].Text = "secret"; })
                .Click<ShibbolethLogin>("btnLogin"))
            {
                // The issued.txt line pairs the fileID and release code with the full address,
                // showing that "student" was given the university domain.
                Assert.True(Login("ShibLogin", out switchLoginType));
                Assert.True(driver.Done);
            }
            Assert.False(switchLoginType);
            Assert.Contains(GlobalParams.fileID + "\t" + GlobalParams.releaseCode + "\t" + User, File.ReadAllText(TestEnv.Records + "issued.txt"));
        }
    }
}
