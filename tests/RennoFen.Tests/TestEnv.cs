using System;
using System.IO;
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
        public const string UploadDir = "/tmp/rennofen-stand-ins/sftp/upload/";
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

        public static string TempFile(string name, int size)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            byte[] data = new byte[size];
            new Random(size).NextBytes(data);
            File.WriteAllBytes(path, data);
            return path;
        }
    }
}
