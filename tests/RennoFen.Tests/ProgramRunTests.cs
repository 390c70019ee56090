using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace RennoFen.Tests
{
    /// <summary>
    /// RennoFen.exe started as the print dispatch starts it, in a working folder of its own,
    /// answered with the keyboard through xdotool.
    /// </summary>
    public class ProgramRunTests
    {
        static void Run(string folder, string job, string key)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\" \"" + job + "\"");
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            using (Process program = Process.Start(start))
            {
                try
                {
                    // Waits for the program's dialog, then presses the key over the centred window
                    // until the program ends (a key sent before the window takes input is lost).
                    for (int i = 0; i < 100 && Xdotool("search --onlyvisible --name \"File to Print\"") != 0; i++) System.Threading.Thread.Sleep(200);
                    for (int i = 0; i < 20 && !program.WaitForExit(1000); i++) Xdotool("mousemove --polar 0 0 key " + key);
                    Assert.True(program.HasExited);
                    Assert.Equal(0, program.ExitCode);
                }
                finally
                {
                    if (!program.HasExited) program.Kill();
                }
            }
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
            Run(Path.GetDirectoryName(job), job, "Return");
            Assert.Contains("ERROR Program could not locate the configuration file.", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"c:\landavik\bin\uploader.log")));
        }

        static string Configured(string sample, string environment)
        {
            string job = TestEnv.SampleJob(sample);
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(job), TestEnv.ConfigFile), "<LANDAVIK><Properties>" + TestEnv.Prop("Environment", environment) + TestEnv.Prop("SIMULATE", "False") + TestEnv.Prop("PCLEnabled", "False")
                + "</Properties><UserSettings><DefaultShibLogin>False</DefaultShibLogin></UserSettings></LANDAVIK>");
            return job;
        }

        [Fact]
        public void RejectedJobIsReportedAndEndsTheProgramAtItsMessage()
        {
            string job = Configured("A4PS", "TEST");
            Run(Path.GetDirectoryName(job), job, "Return");
            Assert.EndsWith("/Error:Non acceptable page size.", File.ReadAllLines("/tmp/rennofen-stand-ins/errors.log").Last());
        }

        [Theory]
        [InlineData("PROD", false)]
        [InlineData("TEST", true)]
        public void CancelledJobFilesAreDeletedInProdOnly(string environment, bool kept)
        {
            string job = Configured("0001", environment);
            string folder = Path.GetDirectoryName(job);
            Run(folder, job, "Escape");
            Assert.Equal(kept, File.Exists(job));
            Assert.Equal(kept, File.Exists(Path.Combine(folder, "DSF0001.tmp")));
        }
    }
}
