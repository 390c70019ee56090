// Stand-in for Chilkat.SshKey: loads an OpenSSH (PEM) private key through SSH.NET.
using System;
using System.IO;
using System.Text;
using Renci.SshNet;

namespace Chilkat
{
    public class SshKey
    {
        internal PrivateKeyFile Key { get; private set; }

        public string LastErrorText { get; private set; } = "";

        public string LoadText(string path)
        {
            try
            {
                return File.ReadAllText(path);
            }
            catch (Exception e)
            {
                LastErrorText = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Parses through SSH.NET with no passphrase; Chilkat's SshKey decrypts encrypted keys
        /// using its Password property.
        /// </summary>
        public bool FromOpenSshPrivateKey(string keyText)
        {
            try
            {
                Key = new PrivateKeyFile(new MemoryStream(Encoding.ASCII.GetBytes(keyText)));
                return true;
            }
            catch (Exception e)
            {
                LastErrorText = "Invalid private key: " + e.Message;
                return false;
            }
        }
    }
}
