using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RennoFen.Tests
{
    /// <summary>
    /// The program reads C:\Landavik\Bin\LOCA.xml, which Mono takes as a file of that name in the
    /// working folder; each test writes the config it needs there.
    /// </summary>
    static class TestEnv
    {
        public const string ConfigFile = @"C:\Landavik\Bin\LOCA.xml";
        public const string SftpUser = "ftop";
        /// <summary>
        /// The stand-ins' records (issued.txt, errors.log, jobs.log, ps.log) and uploads.
        /// </summary>
        public const string Records = "/tmp/rennofen-stand-ins/";
        public const string UploadDir = Records + "sftp/upload/";
        public static readonly string UploaderLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"c:\landavik\bin\uploader.log");
        public static readonly string KeyFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "keys", "id_rsa");
        public static readonly string OtherKeyFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "keys", "other_rsa");

        public static void WriteConfig(string properties, string rest = "")
        {
            File.WriteAllText(ConfigFile, "<?xml version=\"1.0\"?><LANDAVIK><Properties>" + properties + "</Properties>" + rest + "</LANDAVIK>");
        }

        public static string Prop(string id, string value)
        {
            return "<Property id=\"" + id + "\">" + value + "</Property>";
        }

        /// <summary>
        /// Opens the Chilkat stand-in's licence for the test's own calls until disposed.
        /// </summary>
        public static IDisposable OpenLicence()
        {
            Chilkat.Licence.Opened = true;
            return new Closer();
        }

        class Closer : IDisposable
        {
            public void Dispose()
            {
                Chilkat.Licence.Opened = false;
            }
        }

        /// <summary>
        /// Copies a sample job (WDD and DSF file) to a fresh folder and returns the WDD path.
        /// </summary>
        public static string SampleJob(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "rennofen-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string prefix in new string[] { "WDD", "DSF" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample", prefix + name + ".tmp"), Path.Combine(dir, prefix + name + ".tmp"));
            return Path.Combine(dir, "WDD" + name + ".tmp");
        }

        /// <summary>
        /// Writes a job of the given PostScript lines with the sample's DSF file beside it.
        /// </summary>
        public static string Job(params string[] lines)
        {
            string wdd = SampleJob("0001");
            File.WriteAllLines(wdd, lines);
            return wdd;
        }

        public static long Length(string log)
        {
            return File.Exists(log) ? new FileInfo(log).Length : 0;
        }

        /// <summary>
        /// What was written to the log since it had the given length.
        /// </summary>
        public static string WrittenSince(string log, long before)
        {
            // At its size limit the log rolls: the lines since then begin in the rolled file.
            byte[] added = File.ReadAllBytes(log);
            if (added.Length < before) added = File.ReadAllBytes(log + ".1").Concat(added).ToArray();
            return Encoding.UTF8.GetString(added, (int)before, added.Length - (int)before);
        }

        public static string TempFile(string name, int size)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            byte[] data = new byte[size];
            new Random(size).NextBytes(data);
            File.WriteAllBytes(path, data);
            return path;
        }
    }

    /// <summary>
    /// Acts on the program's windows as a user would: each step waits until a visible form of its
    /// type is open on the test thread's message loop, then runs. Past its time limit it closes the
    /// open forms, the newest first, so a broken job ends its loops, and the test fails.
    /// </summary>
    class FormDriver : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 100 };
        readonly Queue<KeyValuePair<Type, Action<Form>>> steps = new Queue<KeyValuePair<Type, Action<Form>>>();
        readonly DateTime deadline = DateTime.Now.AddSeconds(30);
        bool timedOut = false;

        public FormDriver()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        public FormDriver Then<T>(Action<T> act) where T : Form
        {
            steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
            return this;
        }

        public FormDriver Click<T>(string button) where T : Form
        {
            return Then<T>(f => ((Button)f.Controls.Find(button, true)[0]).PerformClick());
        }

        public bool Done
        {
            get { return steps.Count == 0; }
        }

        void Tick(object sender, EventArgs e)
        {
            if (DateTime.Now > deadline)
            {
                timedOut = true;
                // Cancel, as a user would: a closed modal form may keep the result of its last use.
                if (Application.OpenForms.Count > 0)
                {
                    Form newest = Application.OpenForms[Application.OpenForms.Count - 1];
                    newest.DialogResult = DialogResult.Cancel;
                    newest.Close();
                }
                return;
            }
            if (steps.Count == 0) return;
            foreach (Form form in Application.OpenForms)
            {
                if (form.GetType() == steps.Peek().Key && form.Visible)
                {
                    // Run outside the tick: a step that opens a modal dialog would otherwise hold
                    // the timer until the dialog closes.
                    Action<Form> act = steps.Dequeue().Value;
                    form.BeginInvoke((MethodInvoker)(() => act(form)));
                    return;
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            Assert.False(timedOut, "The forms were still open after the time limit; waiting for " + (steps.Count > 0 ? steps.Peek().Key.Name : "them to close"));
        }

        public static string Text(Form form, string control)
        {
            return form.Controls.Find(control, true)[0].Text;
        }
    }
}
