using System;
using Chilkat;

namespace Landavik.SFTP
{
    /// <summary>
    /// Thin wrapper over Chilkat SFtp with no logging or retry; results are plain success flags.
    /// </summary>
    public class WEPAsftp
    {
        Chilkat.SFtp sftp;

        public WEPAsftp()
        {
            sftp = new SFtp();
            sftp.EnableEvents = true;
        }

        /// <summary>
        /// PrivateKeyFile is a path; its text must be an OpenSSH private key.
        /// </summary>
        public bool Connect(string servername, int port, string username, string PrivateKeyFile)
        {
            bool success = false;

            success = sftp.UnlockComponent("trial");

            // Connection is attempted only after the unlock call succeeds; otherwise false is
            // returned without touching the network.
            if (success == true)
            {
                //  Set some timeouts, in milliseconds:
                sftp.ConnectTimeoutMs = 5000;
                sftp.IdleTimeoutMs = 15000;

                //  Connect to the SSH server.
                //  The standard SSH port = 22
                //  The hostname may be a hostname or IP address.
                success = sftp.Connect(servername, port);
                if (success == true)
                {
                    SshKey key = new SshKey();
                    String privKey = key.LoadText(PrivateKeyFile);
                    // A key file that can't be read fails the connect, as no authentication ran.
                    success = privKey != null;
                    if (privKey != null)
                    {
                        success = key.FromOpenSshPrivateKey(privKey);
                        if (success != false)
                        {
                            success = sftp.AuthenticatePk(username, key);
                        }
                    }
                }
            }
            return success;
        }


        /// <summary>
        /// Same as Connect but takes the key text directly instead of a file path.
        /// </summary>
        public bool ConnectA(string servername, int port, string username, string privKey)
        {
            bool success = false;

            success = sftp.UnlockComponent("trial");

            if (success == true)
            {
                //  Set some timeouts, in milliseconds:
                sftp.ConnectTimeoutMs = 5000;
                sftp.IdleTimeoutMs = 15000;

                //  Connect to the SSH server.
                //  The standard SSH port = 22
                //  The hostname may be a hostname or IP address.
                success = sftp.Connect(servername, port);
                if (success == true)
                {
                    SshKey key = new SshKey();
                    // A null key skips authentication and fails the connect.
                    success = privKey != null;
                    if (privKey != null)
                    {
                        success = key.FromOpenSshPrivateKey(privKey);
                        if (success != false)
                        {
                            success = sftp.AuthenticatePk(username, key);
                        }
                    }
                }
            }
            return success;
        }

        public event SFtp.PercentDoneEventHandler OnProgressUpdate
        {
            add
            {
                sftp.OnPercentDone += value;
            }
            remove
            {
                sftp.OnPercentDone -= value;
            }
        }


        /// <summary>
        /// The SFTP subsystem must be started on the connected session before any transfer.
        /// </summary>
        public bool UploadFile(string localfile, string remotefile)
        {
            bool success = sftp.InitializeSftp();
            if (success)
            {
                success = sftp.UploadFileByName(remotefile, localfile);
                return success;
            }
            else
                return success;
        }

        public void Disconnect()
        {
            sftp.Disconnect();
        }
    }
}
