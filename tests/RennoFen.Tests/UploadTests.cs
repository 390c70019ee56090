/*
 * Drives the Activity form's upload against servers on local addresses, then checks the records
 * those servers write under the records folder. Each test first puts the job, the config and the
 * sign-in into the static GlobalParams fields. It then runs Activity on this thread's message
 * loop, with a FormDriver queueing the clicks its dialogs wait for. Every test writes the same
 * static fields and config file, so they rely on the assembly attribute that turns off parallel
 * test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANDAVIK.LandavikUtils;
using RennoFen.LandavikGUI;
using RennoFen.LandavikUtils;
using Xunit;

namespace RennoFen.Tests
{
    /// <summary>
    /// The upload pipeline of the Activity form against the stand-in sshd and servers.
    /// </summary>
    public class UploadTests
    {
        /// <summary>
        /// Analyses the sample job as LoadingScreen does and signs in through the Authentication
        /// form as Program does.
        /// </summary>
        static void SignedInWithSampleJob()
        {
            AnalysedSampleJob();
            Assert.Equal(DialogResult.OK, SignInTests.SignIn(SignInTests.User, false));
        }

        /// <summary>
        /// Configure runs first so the config exists before the job is read. SampleJob copies into
        /// a fresh folder, so no test edits another's job files. GlobalParams is static, so the
        /// guest flag is reset here rather than trusting what an earlier test left.
        /// </summary>
        static void AnalysedSampleJob()
        {
            SignInTests.Configure();
            GlobalParams.wddFileName = TestEnv.SampleJob("0001");
            Utils.initPrintInfo(false);
            GlobalParams.FileProcessedUsingGuestAccount = false;
        }

        /// <summary>
        /// Application.Run blocks until the Activity form closes, and the driver's timer ticks on
        /// that same loop. Done fails the test if a queued step never found its form, and disposing
        /// fails it on a timeout. The zip name is built from the file ID: a fileID of F12 gives
        /// F12.prn.zip.
        /// </summary>
        static string RunActivity(FormDriver driver)
        {
            using (driver)
            {
                Application.Run(new Activity());
                Assert.True(driver.Done);
            }
            return GlobalParams.fileID + ".prn.zip";
        }

        [Fact]
        public void ActivityUploadsFinalizesAndShowsTheReleaseCodeBehindTheLicence()
        {
            SignedInWithSampleJob();
            // The config is rewritten after sign-in so the Activity reads the TEST environment,
            // which picks an http print-server URL, and the instruction shown under the release
            // code.
            TestEnv.WriteConfig(TestEnv.Prop("Environment", "TEST") + TestEnv.Prop("Instruction1", "Go to a kiosk."));
            // The first print server signs in but refuses the upload; the job goes to the next one.
            GlobalParams.pListMgr = new PrintserverListManager("127.0.0.4^127.0.0.2");
            // These are filled by driver steps on the UI thread and read only after
            // Application.Run returns.
            string shownCode = null, instruction = null;
            string zip;
            // The licence is open only for the run; the refused-licence test shows that without it
            // compression fails.
            using (TestEnv.OpenLicence())
            {
                zip = RunActivity(new FormDriver()
                    .Then<ActivitySuccessEx>(f => { shownCode = FormDriver.Text(f, "lblReleaseCode"); instruction = FormDriver.Text(f, "lblReleaseCodeInstruction"); })
                    .Click<ActivitySuccessEx>("btnOK")
                    .Click<UpdateAvl>("btnOK"));
            }
            Assert.Equal(GlobalParams.releaseCode, shownCode);
            Assert.Equal("Go to a kiosk.", instruction);
            // The uploaded file is a gzip of the WDD file, so decompressing it must give back the
            // job's exact bytes.
            MemoryStream unzipped = new MemoryStream();
            using (GZipStream gz = new GZipStream(File.OpenRead(TestEnv.UploadDir + zip), CompressionMode.Decompress))
            {
                gz.CopyTo(unzipped);
            }
            Assert.Equal(File.ReadAllBytes(GlobalParams.wddFileName), unzipped.ToArray());
            // The print server's log line is tab-separated: zip name, compressed size, then True.
            Assert.Contains(zip + "\t" + GlobalParams.sizeAfterCompression + "\tTrue", File.ReadAllText(TestEnv.Records + "ps.log"));
            Assert.Contains(GlobalParams.fileID + "\t" + GlobalParams.releaseCode + "\t127.0.0.2\t" + zip + "\tSample Report.docx", File.ReadAllText(TestEnv.Records + "jobs.log"));
        }

        [Fact]
        public void GuestPrintingSignsInWithTheGuestAccountAndShowsTheGuestRelease()
        {
            // No sign-in here, because signing in happens through the guest button of the
            // LoginWindow.
            AnalysedSampleJob();
            bool switchLoginType;
            // The driver exists before Login starts, since Login runs its own message loop and the
            // timer must tick on it.
            using (FormDriver driver = new FormDriver().Click<LoginWindow>("btn_guestPrinting"))
            {
                Assert.True(SignInTests.Login("GeneralLogin", out switchLoginType));
                Assert.True(driver.Done);
            }
            // The release code was issued under the guest user name, not under a signed-in user.
            Assert.Contains(GlobalParams.fileID + "\t" + GlobalParams.releaseCode + "\t" + GlobalConstants.GuestUserName, File.ReadAllText(TestEnv.Records + "issued.txt"));
            string shown = null;
            using (TestEnv.OpenLicence())
            {
                RunActivity(new FormDriver()
                    .Then<ActivitySuccessEx>(f => shown = FormDriver.Text(f, "lblLandavikWays"))
                    .Click<ActivitySuccessEx>("btnOK")
                    .Click<UpdateAvl>("btnOK"));
            }
            Assert.StartsWith("Go to any kiosk, tap the Release Code button", shown);
        }

        [Fact]
        public void RefusedLicenceShowsTheCompressionErrorAndReportsIt()
        {
            SignedInWithSampleJob();
            string shown = null;
            // No licence is opened, so compression fails and the Activity shows an AppMessage
            // instead of the success form.
            RunActivity(new FormDriver()
                .Then<AppMessage>(f => shown = FormDriver.Text(f, "lblMessage"))
                .Click<AppMessage>("btnOK"));
            Assert.Equal("LANDAVIK is unable to prepare file/move for compression. Please try again later.", shown);
            Assert.Contains(GlobalParams.fileID + "\tProgram Version:" + typeof(WSManager).Assembly.GetName().Version + "/Error:The trial period expired!!!.", File.ReadAllText(TestEnv.Records + "errors.log"));
        }

        [Fact]
        public void NoPrintServerAnsweringFailsTheSubmission()
        {
            SignedInWithSampleJob();
            GlobalParams.pListMgr = new PrintserverListManager("127.0.0.3");
            string shown = null;
            using (TestEnv.OpenLicence())
            {
                RunActivity(new FormDriver()
                    .Then<AppMessage>(f => shown = FormDriver.Text(f, "lblMessage"))
                    .Click<AppMessage>("btnOK"));
            }
            Assert.Equal("Printjob submission failed ! Please retry or contact LANDAVIK support.", shown);
            Assert.Contains(GlobalParams.fileID + "\tProgram Version:" + typeof(WSManager).Assembly.GetName().Version + "/Error:Print submission failed", File.ReadAllText(TestEnv.Records + "errors.log"));
        }

        [Fact]
        public void FinalizeSessionFailsAtThePrintServerOrTheMainServer()
        {
            SignedInWithSampleJob();
            PrintJobsDetails.uploadedPrintServer = "127.0.0.2";
            GlobalParams.zipFileName = "missing.prn.zip";
            GlobalParams.sizeAfterCompression = 10;
            // With no uploaded file of that name on the print server, finalizing stops at step 1.
            Assert.False(GlobalParams.wsManager.FinalizeSession("127.0.0.2", 10, 20, GlobalParams.fileID, GlobalParams.releaseCode, "doc", "missing.prn.zip", 1, 1, 0, 1, 1, "", ""));
            Assert.Equal("Finalizing Step 1 failed. Please retry or contact LANDAVIK support.", GlobalParams.wsManager.LastErrorMessage);

            GlobalParams.zipFileName = "present.prn.zip";
            // Ten zero bytes, matching the size of 10 passed below, so the failure moves on to
            // step 2 and its release code that was never issued.
            File.WriteAllBytes(TestEnv.UploadDir + GlobalParams.zipFileName, new byte[10]);
            Assert.False(GlobalParams.wsManager.FinalizeSession("127.0.0.2", 10, 20, GlobalParams.fileID, "not-issued", "doc", "present.prn.zip", 1, 1, 0, 1, 1, "", ""));
            Assert.Equal("Finalizing Step 2 failed. Please retry or contact LANDAVIK support.", GlobalParams.wsManager.LastErrorMessage);

            // The main server's stored URL no longer answers when the failure is reported.
            typeof(WSManager).GetField("_webserviceUrl", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(GlobalParams.wsManager, "http://127.0.0.1:9/FTOP-WS/FtopWSService");
            PrintJobsDetails.uploadedPrintServer = "127.0.0.3";
            Assert.False(GlobalParams.wsManager.FinalizeSession("127.0.0.3", 10, 20, GlobalParams.fileID, GlobalParams.releaseCode, "doc", "present.prn.zip", 1, 1, 0, 1, 1, "", ""));
            Assert.Equal("Finalizing Step 1 failed. Please retry or contact LANDAVIK support.", GlobalParams.wsManager.LastErrorMessage);
        }

        [Theory]
        [InlineData("prod", environment.PROD, "https://ps1/ps/ftop2ps.php")]
        [InlineData("Staging", environment.STAGING, "https://ps1/ps/ftop2ps.php")]
        [InlineData("TEST", environment.TEST, "http://ps1/ps/ftop2ps.php")]
        public void PrintServerUrlFollowsTheConfiguredEnvironment(string configured, environment expected, string url)
        {
            // The environment name matches regardless of case: prod gives PROD and Staging gives
            // STAGING. Only TEST gets http.
            TestEnv.WriteConfig(TestEnv.Prop("Environment", configured));
            Assert.Equal(expected, Utils.GetRunningEnvironment());
            Assert.Equal(url, Utils.getPSUrl("ps1"));
        }

        /// <summary>
        /// The rule is set before the manager is built, so whichever step reads it sees this rule.
        /// getNextIPEx returns an empty string once the list is used up, which ends the loop.
        /// </summary>
        static List<string> Drain(string logic, string list)
        {
            GlobalParams.PSSelectionLogic = logic;
            PrintserverListManager manager = new PrintserverListManager(list);
            List<string> picked = new List<string>();
            for (string ip = manager.getNextIPEx(); ip != string.Empty; ip = manager.getNextIPEx()) picked.Add(ip);
            return picked;
        }

        [Fact]
        public void PrintServersAreHandedOutOnceByTheSelectionRule()
        {
            // With no rule the list order is kept: a^b^c gives a, b, c. RANDOM may reorder, but
            // each server still comes once.
            Assert.Equal(new[] { "a", "b", "c" }, Drain("", "a^b^c"));
            Assert.Equal(new[] { "a", "b", "c" }, Drain("RANDOM", "a^b^c").OrderBy(s => s));
            // Fifty runs of RANDOM_SEQUENCE must each hand out all three servers, and none may
            // start with the last one, c.
            for (int i = 0; i < 50; i++)
            {
                List<string> sequence = Drain("RANDOM_SEQUENCE", "a^b^c");
                Assert.Equal(new[] { "a", "b", "c" }, sequence.OrderBy(s => s));
                Assert.NotEqual("c", sequence[0]);
            }
            Assert.Empty(Drain("RANDOM", ""));
            // The rule is static, so it is cleared for later tests that expect list order.
            GlobalParams.PSSelectionLogic = string.Empty;
        }
    }
}
