using System;
using System.IO;
using System.IO.Compression;
using LANDAVIK.LandavikUtils;
using Landavik.Network;
using Landavik.SFTP;
using Landavik.Zip;
using log4net;
using log4net.Repository.Hierarchy;
using Xunit;

namespace RennoFen.Tests
{
    public class LandavikConfigTests
    {
        [Fact]
        public void ReadsPropertiesLabelsAndTagsWithDefaults()
        {
            // XML comments sit before the property and inside Labels, so the readers must pass
            // over comment nodes to find the values.
            TestEnv.WriteConfig("<!-- site settings -->" + TestEnv.Prop("Environment", "TEST"), "<Labels><!-- login --><Label id=\"UsernameLabel\">NetID:</Label></Labels><UniversityDomain>university.example</UniversityDomain>");
            bool found = false;
            // found reports whether the value came from the file: true here, false when the
            // default is returned.
            Assert.Equal("TEST", LandavikConfig.GetProperty("Environment", "STAGING", ref found));
            Assert.True(found);
            Assert.Equal("x", LandavikConfig.GetProperty("Missing", "x", ref found));
            Assert.False(found);
            Assert.Equal("NetID:", LandavikConfig.GetLabel("UsernameLabel", "Email:"));
            Assert.Equal("university.example", LandavikConfig.GetTagValue("UniversityDomain"));

            // With the file gone every getter falls back: GetProperty and GetLabel to their
            // defaults, GetTagValue to an empty string.
            File.Delete(TestEnv.ConfigFile);
            Assert.False(LandavikConfig.CheckConfigFileExistence());
            Assert.Equal("STAGING", LandavikConfig.GetProperty("Environment", "STAGING", ref found));
            Assert.Equal("Email:", LandavikConfig.GetLabel("UsernameLabel", "Email:"));
            Assert.Equal("", LandavikConfig.GetTagValue("UniversityDomain"));
        }

        [Fact]
        public void CreatesTagUnderNewParentAndDeletesIt()
        {
            TestEnv.WriteConfig("");
            // The parent name is passed with the tag; the file is then loaded directly to check
            // that DefaultShibLogin sits under UserSettings.
            LandavikConfig.CreateTag("DefaultShibLogin", "UserSettings", "True");
            Assert.Equal("True", LandavikConfig.GetTagValue("DefaultShibLogin"));
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(TestEnv.ConfigFile);
            Assert.Equal("UserSettings", doc.GetElementsByTagName("DefaultShibLogin")[0].ParentNode.Name);
            LandavikConfig.DeleteTag("DefaultShibLogin");
            Assert.Equal("", LandavikConfig.GetTagValue("DefaultShibLogin"));
        }
    }

    public class LoggerTests
    {
        /// <summary>
        /// Derives from MarshalByRefObject so the call runs inside the fresh domain and only the
        /// level name crosses back.
        /// </summary>
        public class Probe : MarshalByRefObject
        {
            public string LevelAfterLogging(string line)
            {
                LANDAVIK.LandavikUtils.Logger.Create().Info(line);
                return ((Hierarchy)LogManager.GetRepository()).Root.Level.Name;
            }
        }

        /// <summary>
        /// Static state, including log4net's repository, belongs to one AppDomain. Each call
        /// therefore gets a new domain, where Logger.Create configures log4net from the config just
        /// written. ApplicationBase points at the test folder so the domain can load this assembly.
        /// </summary>
        static string LevelInFreshDomain(string debug, string line)
        {
            TestEnv.WriteConfig(TestEnv.Prop("DEBUG", debug));
            AppDomain domain = AppDomain.CreateDomain("logger" + debug, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                Probe probe = (Probe)domain.CreateInstanceAndUnwrap(typeof(Probe).Assembly.FullName, typeof(Probe).FullName);
                return probe.LevelAfterLogging(line);
            }
            finally
            {
                // Unloaded even on failure, so domains do not pile up across calls.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void DebugTrueGivesDebugLevelOtherwiseInfoAndLinesReachTheLog()
        {
            // A GUID makes the line unique, so the log check cannot match a line from an earlier
            // run.
            string line = "logger test " + Guid.NewGuid();
            Assert.Equal("DEBUG", LevelInFreshDomain("TRUE", line));
            // "TRUE" gives DEBUG but "true" gives INFO, so the DEBUG value is matched with its
            // case.
            Assert.Equal("INFO", LevelInFreshDomain("true", "other"));
            // The line written in the other domain must reach the shared uploader log file.
            Assert.Contains(line, File.ReadAllText(TestEnv.UploaderLog));
        }
    }

    public class LandavikZipTests
    {
        [Fact]
        public void RefusedLicenceReportsTrialExpired()
        {
            // Without OpenLicence the Gzip stub refuses to unlock, which a new LandavikZip already
            // reports as an expired trial.
            LandavikZip zip = new LandavikZip();
            Assert.True(zip.HasErrors);
            Assert.Equal("The trial period expired!!!.", zip.GetErrorMessage());
            Assert.False(zip.CreateZip(TestEnv.TempFile("refused.prn", 100), Path.GetTempFileName()));
        }

        [Fact]
        public void CreateZipWritesGzipOfInputAndReportsMissingInput()
        {
            using (TestEnv.OpenLicence())
            {
                string input = TestEnv.TempFile("zipme.prn", 5000);
                // The output is named .zip but holds gzip data from the stub's CompressFile, so it
                // is checked by decompressing and comparing bytes.
                string output = input + ".zip";
                LandavikZip zip = new LandavikZip();
                Assert.False(zip.HasErrors);
                Assert.True(zip.CreateZip(input, output));
                MemoryStream unzipped = new MemoryStream();
                using (GZipStream gz = new GZipStream(File.OpenRead(output), CompressionMode.Decompress))
                {
                    gz.CopyTo(unzipped);
                }
                Assert.Equal(File.ReadAllBytes(input), unzipped.ToArray());

                // A missing input fails in the stub while opening it, and the error message must
                // name the missing path.
                Assert.False(zip.CreateZip(input + ".missing", output));
                Assert.True(zip.HasErrors);
                Assert.Contains("zipme.prn.missing", zip.GetErrorMessage());
            }
        }
    }

    public class SftpTests
    {
        /// <summary>
        /// Makes a local file and deletes any copy an earlier run left in the server's upload
        /// folder, so the comparisons see only this upload. UploadDir is joined to the name by
        /// plain concatenation.
        /// </summary>
        static string Upload(string name, int size)
        {
            string local = TestEnv.TempFile(name, size);
            File.Delete(TestEnv.UploadDir + name);
            return local;
        }

        [Fact]
        public void ConnectXWithKeyTextUploadsToSshd()
        {
            using (TestEnv.OpenLicence())
            {
                string local = Upload("connectx.bin", 3000);
                SFTP sftp = new SFTP();
                // ConnectX takes the key's text, read here from the key file, whereas Connect
                // takes the file's path.
                Assert.True(sftp.ConnectX("127.0.0.1", 2222, TestEnv.SftpUser, File.ReadAllText(TestEnv.KeyFile)));
                Assert.True(sftp.IsConnected);
                Assert.True(sftp.UploadFile(local, "upload/connectx.bin"));
                sftp.Disconnect();
                Assert.False(sftp.IsConnected);
                Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(TestEnv.UploadDir + "connectx.bin"));
            }
        }

        [Fact]
        public void WrongKeyOrRefusedLicenceLeavesDisconnectedWithMessage()
        {
            SFTP refused = new SFTP();
            Assert.False(refused.Connect("127.0.0.1", 2222, TestEnv.SftpUser, TestEnv.KeyFile));
            Assert.False(refused.IsConnected);
            using (TestEnv.OpenLicence())
            {
                SFTP sftp = new SFTP();
                // A key the server does not accept fails with an authentication message; a missing
                // key file also gives false.
                Assert.False(sftp.Connect("127.0.0.1", 2222, TestEnv.SftpUser, TestEnv.OtherKeyFile));
                Assert.False(sftp.IsConnected);
                Assert.Contains("Authentication failed", sftp.LastErrorMessage);
                Assert.False(sftp.Connect("127.0.0.1", 2222, TestEnv.SftpUser, TestEnv.KeyFile + ".missing"));
            }
        }

        [Fact]
        public void KeyFileAndPasswordSignInsUpload()
        {
            using (TestEnv.OpenLicence())
            {
                string local = Upload("keyfile.bin", 1000);
                SFTP sftp = new SFTP();
                Assert.True(sftp.Connect("127.0.0.1", 2222, TestEnv.SftpUser, TestEnv.KeyFile));
                Assert.True(sftp.UploadFile(local, "upload/keyfile.bin"));
                sftp.Disconnect();
                Assert.True(File.Exists(TestEnv.UploadDir + "keyfile.bin"));

                // The same object connects again after Disconnect; a wrong password is refused and
                // the right one signs in.
                Assert.False(sftp.ConnectUsingPassword("127.0.0.1", 2222, TestEnv.SftpUser, "wrong"));
                Assert.True(sftp.ConnectUsingPassword("127.0.0.1", 2222, TestEnv.SftpUser, "ftop-password"));
                sftp.Disconnect();
            }
        }

        /// <summary>
        /// Breaks the upload once at 40%, checks that the resumed upload is whole, and returns the
        /// size the server held at the break.
        /// </summary>
        static long BreakOnce(SFTP sftp, string name)
        {
            // broken limits the break to one, since progress keeps firing after the reconnect.
            bool broken = false;
            long sizeAtBreak = 0;
            sftp.OnProgressUpdate += (sender, args) =>
            {
                if (!broken && args.PercentDone >= 40)
                {
                    broken = true;
                    // Records how much the server held when the link was cut, before disconnecting
                    // from inside the progress handler.
                    sizeAtBreak = new FileInfo(TestEnv.UploadDir + name).Length;
                    sftp.Disconnect();
                }
            };
            string local = Upload(name, 300000);
            // UploadFile must still return true, so it reconnects and finishes the file after the
            // break.
            Assert.True(sftp.UploadFile(local, "upload/" + name));
            Assert.True(broken);
            Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(TestEnv.UploadDir + name));
            return sizeAtBreak;
        }

        [Fact]
        public void BrokenUploadIsResumedFromTheSizeOnTheServer()
        {
            using (TestEnv.OpenLicence())
            {
                SFTP sftp = new SFTP();
                Assert.True(sftp.ConnectX("127.0.0.1", 2222, TestEnv.SftpUser, File.ReadAllText(TestEnv.KeyFile)));
                // 300000 bytes broken at 40% or more means at least 120000 were sent. The server
                // must hold between 100000 and 200000 bytes, a partial copy for the upload to
                // resume from.
                Assert.InRange(BreakOnce(sftp, "resume.bin"), 100000, 200000);

                SFTP byPassword = new SFTP();
                Assert.True(byPassword.ConnectUsingPassword("127.0.0.1", 2222, TestEnv.SftpUser, "ftop-password"));
                // The password connection is broken and resumed too, without checking the size at
                // the break.
                BreakOnce(byPassword, "resume-pw.bin");
            }
        }
    }

    public class WEPAsftpTests
    {
        [Fact]
        public void ConnectsAndUploadsOnlyBehindTheLicence()
        {
            // A fresh WEPAsftp fails to connect while the licence is refused.
            Assert.False(new WEPAsftp().Connect("127.0.0.1", 2222, TestEnv.SftpUser, TestEnv.KeyFile));
            using (TestEnv.OpenLicence())
            {
                string local = TestEnv.TempFile("wepa.bin", 2000);
                WEPAsftp sftp = new WEPAsftp();
                Assert.True(sftp.Connect("127.0.0.1", 2222, TestEnv.SftpUser, TestEnv.KeyFile));
                Assert.True(sftp.UploadFile(local, "upload/wepa.bin"));
                sftp.Disconnect();
                Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(TestEnv.UploadDir + "wepa.bin"));
                Assert.False(new WEPAsftp().Connect("127.0.0.1", 2222, TestEnv.SftpUser, TestEnv.KeyFile + ".missing"));
            }
        }
    }
}
