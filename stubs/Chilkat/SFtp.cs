// Stand-in for Chilkat.SFtp: a real SSH connection, key or password sign-in and SFTP upload through
// SSH.NET, with OnPercentDone (its argument Chilkat.PercentDoneEventArgs) raised while the file is
// written and resume appending from the size already on the server.
using System;
using System.IO;
using System.Net.Sockets;
using Renci.SshNet;

namespace Chilkat
{
    public class SFtp
    {
        public delegate void PercentDoneEventHandler(object sender, PercentDoneEventArgs args);

        public event PercentDoneEventHandler OnPercentDone;

        private bool unlocked = false;
        private TcpClient socket;
        private SftpClient client;
        private string host;
        private int port;

        public bool EnableEvents { get; set; }
        public int ConnectTimeoutMs { get; set; } = 30000;
        public int IdleTimeoutMs { get; set; } = 30000;
        public string LastErrorText { get; private set; } = "";

        public bool IsConnected
        {
            get { return (client != null && client.IsConnected) || (socket != null && socket.Connected); }
        }

        /// <summary>
        /// The unlock code is ignored and success depends only on Licence.Opened, unlike Chilkat,
        /// whose UnlockComponent starts a trial for any code.
        /// </summary>
        public bool UnlockComponent(string unlockCode)
        {
            unlocked = Licence.Opened;
            LastErrorText = unlocked ? "" : "Component is not unlocked.";
            return unlocked;
        }

        /// <summary>
        /// Opens only a plain TCP socket; Chilkat's Connect also performs the SSH handshake, which
        /// this stub leaves to Authenticate.
        /// </summary>
        public bool Connect(string hostname, int port)
        {
            Disconnect();
            if (!unlocked) return Fail("Component is not unlocked.");
            try
            {
                socket = new TcpClient();
                if (!socket.ConnectAsync(hostname, port).Wait(ConnectTimeoutMs))
                    throw new TimeoutException("Connection to " + hostname + ":" + port + " timed out.");
                host = hostname;
                this.port = port;
                LastErrorText = "Connected to " + hostname + ":" + port;
                return true;
            }
            catch (Exception e)
            {
                Disconnect();
                return Fail("Connect failed: " + (e.InnerException ?? e).Message);
            }
        }

        public bool AuthenticatePk(string username, SshKey key)
        {
            if (key.Key == null) return Fail("No private key loaded.");
            return Authenticate(new PrivateKeyAuthenticationMethod(username, key.Key));
        }

        public bool AuthenticatePw(string login, string password)
        {
            return Authenticate(new PasswordAuthenticationMethod(login, password));
        }

        private bool Authenticate(AuthenticationMethod method)
        {
            if (socket == null || !socket.Connected) return Fail("Not connected.");
            try
            {
                // SSH.NET opens its own session; the probe socket has done its job.
                socket.Close();
                socket = null;
                ConnectionInfo info = new ConnectionInfo(host, port, method.Username, method);
                info.Timeout = TimeSpan.FromMilliseconds(ConnectTimeoutMs);
                client = new SftpClient(info);
                client.OperationTimeout = TimeSpan.FromMilliseconds(IdleTimeoutMs);
                client.Connect();
                LastErrorText = "Authenticated as " + method.Username;
                return true;
            }
            catch (Exception e)
            {
                Disconnect();
                return Fail("Authentication failed: " + e.Message);
            }
        }

        /// <summary>
        /// Only checks that a signed-in session exists, whereas Chilkat's InitializeSftp also
        /// starts the SFTP subsystem on the server.
        /// </summary>
        public bool InitializeSftp()
        {
            if (client == null || !client.IsConnected) return Fail("Not connected and authenticated.");
            return true;
        }

        public bool UploadFileByName(string remoteFilePath, string localFilePath)
        {
            return Upload(remoteFilePath, localFilePath, false);
        }

        public bool ResumeUploadFileByName(string remoteFilePath, string localFilePath)
        {
            return Upload(remoteFilePath, localFilePath, true);
        }

        private bool Upload(string remoteFilePath, string localFilePath, bool resume)
        {
            if (!InitializeSftp()) return false;
            try
            {
                using (FileStream local = File.OpenRead(localFilePath))
                {
                    long offset = 0;
                    if (resume && client.Exists(remoteFilePath))
                        offset = Math.Min(client.GetAttributes(remoteFilePath).Size, local.Length);
                    local.Seek(offset, SeekOrigin.Begin);
                    using (Stream remote = client.Open(remoteFilePath, resume ? FileMode.Append : FileMode.Create, FileAccess.Write))
                    {
                        byte[] buffer = new byte[16384];
                        int read, lastPercent = -1;
                        while ((read = local.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            remote.Write(buffer, 0, read);
                            remote.Flush();
                            int percent = local.Length == 0 ? 100 : (int)(local.Position * 100 / local.Length);
                            if (percent != lastPercent && EnableEvents && OnPercentDone != null)
                                OnPercentDone(this, new PercentDoneEventArgs(percent));
                            lastPercent = percent;
                        }
                    }
                }
                LastErrorText = (resume ? "Resumed upload of " : "Uploaded ") + localFilePath + " to " + remoteFilePath;
                return true;
            }
            catch (Exception e)
            {
                return Fail("Upload of " + localFilePath + " to " + remoteFilePath + " failed: " + e.Message);
            }
        }

        public void Disconnect()
        {
            if (client != null)
            {
                try { client.Dispose(); } catch (Exception) { }
                client = null;
            }
            if (socket != null)
            {
                socket.Close();
                socket = null;
            }
        }

        private bool Fail(string message)
        {
            LastErrorText = message;
            return false;
        }
    }

    public class PercentDoneEventArgs : System.EventArgs
    {
        public PercentDoneEventArgs(int percentDone)
        {
            PercentDone = percentDone;
        }

        public int PercentDone { get; private set; }
    }
}
