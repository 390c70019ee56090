// Stand-in for Chilkat.Gzip: CompressFile writes a real .gz file through GZipStream.
using System;
using System.IO;
using System.IO.Compression;

namespace Chilkat
{
    public class Gzip
    {
        private bool unlocked = false;

        public string LastErrorText { get; private set; } = "";

        /// <summary>
        /// Ignores the unlock code and answers from Licence.Opened alone, while Chilkat itself
        /// validates the code it is given.
        /// </summary>
        public bool UnlockComponent(string unlockCode)
        {
            unlocked = Licence.Opened;
            LastErrorText = unlocked ? "" : "Component is not unlocked.";
            return unlocked;
        }

        public bool CompressFile(string inFilename, string destPath)
        {
            if (!unlocked)
            {
                LastErrorText = "Component is not unlocked.";
                return false;
            }
            try
            {
                using (FileStream input = File.OpenRead(inFilename))
                using (FileStream output = File.Create(destPath))
                using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    input.CopyTo(gzip);
                }
                LastErrorText = "";
                return true;
            }
            catch (Exception e)
            {
                LastErrorText = "CompressFile failed: " + e.Message;
                return false;
            }
        }
    }
}
