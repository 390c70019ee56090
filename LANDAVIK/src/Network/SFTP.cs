/*
 * Wraps one Chilkat SFtp session for uploading files. Each connect method unlocks the library,
 * sets timeouts, opens the SSH connection and authenticates by key file, key text or password. It
 * then stores the server, port, user and credential in fields. UploadFile needs a successful
 * connect first: it starts the SFTP subsystem and uploads. On failure it calls ResumeUpload, which
 * drops the connection, reconnects with the stored credentials and resumes the transfer.
 * LastErrorMessage carries the library's last error text out after these operations.
 */
using System;
using System.Linq;
using Chilkat;
using LANDAVIK.LandavikUtils;

namespace Landavik.Network
{
    public class SFTP
    {
        Chilkat.SFtp sftp;
        /// <summary>
        /// True only after authentication succeeds. Each connect clears it first and Disconnect
        /// clears it, but it does not follow the library's own connection state.
        /// </summary>
        bool bIsConnected = false;
        public string LastErrorMessage { get; set; }
        public bool IsConnected
        {
            get 
            {
                return bIsConnected;
            }
        }

        /// <summary>
        /// Set by each connect call and reused by ResumeUpload; _password is set only by a password
        /// login, so resume signs in the same way as the last connect.
        /// </summary>
        string _serverName = string.Empty;
        string _username = string.Empty;
        string _privKey = string.Empty;
        string _password = null;
        int _port = 0;

        public SFTP()
        {
            sftp = new SFtp();
            // The library raises no percent-done events without this, so OnProgressUpdate
            // subscribers would never be called.
            sftp.EnableEvents = true;
        }

        /// <summary>
        /// Authenticates with an OpenSSH private key read from PrivateKeyFile. Returns false if
        /// unlocking, connecting, reading or parsing the key, or authentication fails.
        /// </summary>
        public bool Connect(string servername, int port, string username, string PrivateKeyFile)
        {
            Utils.m_appLogger.Info("Inside Connect()");
            Utils.m_appLogger.Debug("servername=" +servername);
            Utils.m_appLogger.Debug("port=" +port.ToString());
            Utils.m_appLogger.Debug("username=" +username);
            // Clears the flag up front, so any early failure leaves IsConnected false.
            bool success = bIsConnected = false;

            success = sftp.UnlockComponent("CHILKAT_UNLOCK_CODE_PLACEHOLDER");

            if (success == true)
            {
                //  Set some timeouts, in milliseconds:
                sftp.ConnectTimeoutMs = 5000;
                // Allows five seconds to open the connection and fifteen seconds without activity
                // before an operation gives up.
                sftp.IdleTimeoutMs = 15000;

                //  Connect to the SSH server.
                //  The standard SSH port = 22
                //  The hostname may be a hostname or IP address.
                Utils.m_appLogger.Info("Attempting the connect");
                success = sftp.Connect(servername, port);
                if (success == true)
                {
                    Utils.m_appLogger.Info("Connection successful");
                    SshKey key = new SshKey();
                    // A null result means the file could not be read. In that case success stays
                    // false and no authentication is attempted.
                    String privKey = key.LoadText(PrivateKeyFile);
                    success = privKey != null;
                    if (privKey != null)
                    {
                        Utils.m_appLogger.Info("Loading key private key from string.");
                        success = key.FromOpenSshPrivateKey(privKey);
                        if (success != false)
                        {
                            Utils.m_appLogger.Info("Trying to authenticate.");
                            bIsConnected = success = sftp.AuthenticatePk(username, key);
                            Utils.m_appLogger.Info(String.Concat("Authentication result=",success.ToString()));
                        }
                    }
                }

                Utils.m_appLogger.Info("LastErrorText=" +sftp.LastErrorText);
                // Set only when unlocking succeeded; otherwise the message from the previous call
                // remains.
                LastErrorMessage = sftp.LastErrorText;
            }
            // Stored even when the connect failed, and ResumeUpload reuses these values.
            _serverName = servername;
            _username = username;
            // Reads the key file again and keeps its text, because ResumeUpload reconnects through
            // ConnectX, which takes key text rather than a path.
            _privKey = new SshKey().LoadText(PrivateKeyFile);
            // Clearing the password makes ResumeUpload take the key path.
            _password = null;
            _port = port;
            Utils.m_appLogger.Info("returning from Connect");
            return success;
        }

        /// <summary>
        /// Follows the same steps as Connect, but privKey is the OpenSSH key text itself. A null
        /// key fails without authenticating.
        /// </summary>
        public bool ConnectX(string servername, int port, string username, string privKey)
        {
            Utils.m_appLogger.Info("Inside ConnectX()");
            Utils.m_appLogger.Info("servername=" +servername);
            Utils.m_appLogger.Info("port=" +port.ToString());
            Utils.m_appLogger.Debug("username=" +username);
            bool success = bIsConnected = false;
            success = sftp.UnlockComponent("CHILKAT_UNLOCK_CODE_PLACEHOLDER");

            if (success == true)
            {
                //  Set some timeouts, in milliseconds:
                sftp.ConnectTimeoutMs = 5000;
                sftp.IdleTimeoutMs = 15000;

                //  Connect to the SSH server.
                //  The standard SSH port = 22
                //  The hostname may be a hostname or IP address.
                Utils.m_appLogger.Info("Attempting the connect");
                success = sftp.Connect(servername, port);
                if (success == true)
                {
                    Utils.m_appLogger.Info("Connection successful");
                    SshKey key = new SshKey();
                    success = privKey != null;
                    if (privKey != null)
                    {
                        Utils.m_appLogger.Info("Loading key private key from string.");
                        success = key.FromOpenSshPrivateKey(privKey);
                        if (success != false)
                        {
                            Utils.m_appLogger.Info("Trying to authenticate.");
                            bIsConnected = success = sftp.AuthenticatePk(username, key);
                            Utils.m_appLogger.Info(String.Concat("Authentication result=", success.ToString()));
                        }
                    }
                }

                Utils.m_appLogger.Debug("LastErrorText=" + sftp.LastErrorText);
                LastErrorMessage = sftp.LastErrorText;
            }
            _serverName = servername;
            _username = username;
            _privKey = privKey;
            _password = null;
            _port = port;
            Utils.m_appLogger.Info("returning from ConnectX");
            return success;
        }


        /// <summary>
        /// Keeps the server and password, so a retry after a password login signs in again by
        /// password.
        /// </summary>
        public bool ConnectUsingPassword(string servername, int port, string username, string password)
        {
            bool success = bIsConnected = false;

            success = sftp.UnlockComponent("CHILKAT_UNLOCK_CODE_PLACEHOLDER");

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
                    // Password authentication runs only if the connection opened, and bIsConnected
                    // becomes true only when it succeeds.
                    bIsConnected = success = sftp.AuthenticatePw(username, password);
                }
            }
            // Unlike the key methods, this copies the error text even when unlocking fails.
            LastErrorMessage = sftp.LastErrorText;
            _serverName = servername;
            _username = username;
            _password = password;
            _port = port;
            return success;
        }
        


        /// <summary>
        /// Forwards subscriptions straight to the library's percent-done event, so handlers see
        /// this session's transfers, including resumed ones.
        /// </summary>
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


        public bool UploadFile(string localfile, string remotefile)
        {
            Utils.m_appLogger.Info("Inside UploadFile");
            Utils.m_appLogger.Info("Local file to upload=" +localfile);
            Utils.m_appLogger.Info("Remote file location=" +remotefile);
            int retryCount = 0;
            Utils.m_appLogger.Info("Calling InitializeSftp()");
            // The SFTP subsystem must be initialized on the authenticated connection before any
            // transfer. If this fails, neither the upload nor any retry is attempted.
            bool success = sftp.InitializeSftp();
            Utils.m_appLogger.Info(String.Concat("InitializeSftp result=", success.ToString()));
            if (success)
            {
                success = false;
                Utils.m_appLogger.Info("Calling UploadFileByName");
                success = sftp.UploadFileByName(remotefile, localfile);
                Utils.m_appLogger.Info(String.Concat("UploadFileByName result =",success.ToString()));
                // Retries by resuming. retryCount runs 0, 1 and 2 with a ResumeUpload for each,
                // then the loop breaks at 3, so at most three resumes follow the first attempt.
                while (!success)
                {
                    Utils.m_appLogger.Info(String.Concat(" retry count =" , retryCount.ToString()));
                    if (retryCount > 2)
                        break;

                    Utils.m_appLogger.Info("Calling ResumeUpload");
                    success = ResumeUpload(localfile, remotefile);
                    Utils.m_appLogger.Info(String.Concat("ResumeUpload result =",success.ToString()));
                    retryCount++;
                }
            }
            LastErrorMessage = sftp.LastErrorText;
            Utils.m_appLogger.Info(String.Concat("LastErrorText =",LastErrorMessage));
            Utils.m_appLogger.Info(String.Concat("upload success =",success.ToString()));
            Utils.m_appLogger.Info("returning from UploadFile");
            return success;
        }

        /// <summary>
        /// Disconnects, reconnects with the stored credentials, and continues the transfer instead
        /// of starting it over. Returns false if the resume fails or no connection is open
        /// afterwards.
        /// </summary>
        private bool ResumeUpload(string localfile, string remotefile)
        {
            Utils.m_appLogger.Info("Inside ResumeUpload");
            Utils.m_appLogger.Info("localfile=" + localfile);
            Utils.m_appLogger.Info("remotefile=" + remotefile);
            bool success = false;
            Utils.m_appLogger.Info("calling sftp.Disconnect(). We need  a fresh connection to resume.");
            sftp.Disconnect();
            if(!sftp.IsConnected)
            {
                Utils.m_appLogger.Info("Reconnecting");
                // The reconnect result is ignored; the IsConnected check below decides whether the
                // resume runs.
                if (_password != null)
                    ConnectUsingPassword(_serverName, _port, _username, _password);
                else
                    ConnectX(_serverName, _port, _username, _privKey);
                success = sftp.InitializeSftp();
                Utils.m_appLogger.Info("Result of InitializeSftp() =" + success);
            }

            // Checks the library's own connection state, not bIsConnected.
            if (sftp.IsConnected)
            {
                Utils.m_appLogger.Info("Calling ResumeUploadFileByName");
                success = sftp.ResumeUploadFileByName(remotefile, localfile);
                Utils.m_appLogger.Info(String.Concat("Result of ResumeUploadFileByName =", success.ToString()));
            }
            else
            {
                Utils.m_appLogger.Info("Not Connected");
            }

            Utils.m_appLogger.Info("Returning from ResumeUpload");
            return success;
        }


        public void Disconnect()
        {
            sftp.Disconnect();
            // Keeps IsConnected in step with the connection, since the library's disconnect does
            // not touch bIsConnected.
            bIsConnected = false;
        }
    }
}
