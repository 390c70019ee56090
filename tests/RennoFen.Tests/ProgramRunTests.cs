using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace RennoFen.Tests
{
    /// <summary>
    /// RennoFen.exe started as the print dispatch starts it, in a working folder of its own,
    /// answered with the keyboard through xdotool.
    /// </summary>
    public class ProgramRunTests
    {
        const string ErrorsLog = TestEnv.Records + "errors.log";

        /// <summary>
        /// Starts the program on the job (none when null), waits until a window showing the text
        /// the shown pattern matches is open, then presses the key until the program ends. Returns
        /// what the run added to the log file.
        /// </summary>
        static string Run(string folder, string job, string shown, string key, string log)
        {
            long before = TestEnv.Length(log);
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\"" + (job == null ? "" : " \"" + job + "\""));
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            using (Process program = Process.Start(start))
            {
                try
                {
                    // The labels of Mono's windows carry their text as window names. A key sent
                    // before the window takes input is lost, so it is pressed again until the end.
                    bool found = false;
                    for (int i = 0; i < 100 && !(found = Xdotool("search --onlyvisible --name \"" + shown + "\"") == 0); i++) System.Threading.Thread.Sleep(200);
                    Assert.True(found, "No window showed " + shown);
                    for (int i = 0; i < 20 && !program.WaitForExit(1000); i++) Xdotool("mousemove --polar 0 0 key " + key);
                    Assert.True(program.HasExited);
                    Assert.Equal(0, program.ExitCode);
                }
                finally
                {
                    if (!program.HasExited) program.Kill();
                }
            }
            return TestEnv.WrittenSince(log, before);
        }

        static int Xdotool(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process xdotool = Process.Start(start))
            {
                xdotool.StandardOutput.ReadToEnd();
                xdotool.WaitForExit();
                return xdotool.ExitCode;
            }
        }

        [Fact]
        public void WithoutConfigTheErrorIsShownAndLogged()
        {
            string job = TestEnv.SampleJob("0001");
            string logged = Run(Path.GetDirectoryName(job), job, "^Program could not locate the configuration file", "Return", TestEnv.UploaderLog);
            Assert.Contains("ERROR Program could not locate the configuration file.", logged);
        }

        static string Configured(string sample, string environment)
        {
            string job = TestEnv.SampleJob(sample);
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(job), TestEnv.ConfigFile), "<LANDAVIK><Properties>" + TestEnv.Prop("Environment", environment) + TestEnv.Prop("SIMULATE", "False") + TestEnv.Prop("PCLEnabled", "False")
                + "</Properties><UserSettings><DefaultShibLogin>False</DefaultShibLogin></UserSettings></LANDAVIK>");
            return job;
        }

        [Theory]
        [InlineData(null, "^The required arguments are missing", "/Error:Required comand line arguments missing")]
        [InlineData("WDD", "^The required print files are not present", "WDD0001.tmp File doesn't exist")]
        [InlineData("DSF", "^The required print files are not present", "DSF0001.tmp File doesn't exist")]
        [InlineData("BLNK", "^You have selected a blank document", "/Error:All pages of the selected document are blank.Unable to continue.")]
        [InlineData("A4PS", "^Please select .Letter. size", "/Error:Non acceptable page size.")]
        [InlineData("ZERO", "^The total number of pages in the document is 0", "/Error:Number of pages in the document is zero.")]
        public void RejectedJobIsReportedAndEndsTheProgramAtItsMessage(string rejected, string shown, string reported)
        {
            bool missingFile = rejected == "WDD" || rejected == "DSF";
            string job = Configured(rejected == null || missingFile ? "0001" : rejected, "TEST");
            string folder = Path.GetDirectoryName(job);
            if (missingFile) File.Delete(Path.Combine(folder, rejected + "0001.tmp"));
            Assert.Contains(reported, Run(folder, rejected == null ? null : job, shown, "Return", ErrorsLog));
        }

        [Theory]
        [InlineData("PROD", false)]
        [InlineData("TEST", true)]
        public void CancelledJobFilesAreDeletedInProdOnly(string environment, bool kept)
        {
            string job = Configured("0001", environment);
            string folder = Path.GetDirectoryName(job);
            // InitialScreen's details start with the document name.
            Run(folder, job, "^Sample Report.docx", "Escape", TestEnv.UploaderLog);
            Assert.Equal(kept, File.Exists(job));
            Assert.Equal(kept, File.Exists(Path.Combine(folder, "DSF0001.tmp")));
        }
    }
}
