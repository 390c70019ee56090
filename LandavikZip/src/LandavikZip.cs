using System;
using Chilkat;

namespace Landavik.Zip {
	/// <summary>
	/// Wrapper class that manages the Gzip component.
	/// </summary>
	public class LandavikZip
	{
		private Gzip gzip = null;
		private bool unlocked = false;
		private bool bHasErrors = false;
		private string ZipFileName;
		private string strErrorMessage;
		/// <summary>
		/// Becomes true on the first failure and is never reset, so it stays true even after later
		/// successful calls.
		/// </summary>
		public bool HasErrors 
		{
			get
			{
				return bHasErrors;
			}
		}
		public string FileName
		{
			get
			{
				return ZipFileName;
			}
			set {
				ZipFileName = value;
			}
		}
		/// <summary>
		/// Constructor that creates and unlocks the Chilkat Gzip component
		/// </summary>
		public LandavikZip()
		{

			gzip = new Gzip();
			unlocked = gzip.UnlockComponent("YOUR_UNLOCK_CODE");
			if (!unlocked)
			{
				strErrorMessage = "The trial period expired!!!.";
				bHasErrors = true;
			}
		}

		public string GetErrorMessage()
		{
			return strErrorMessage;
		}
        /// <summary>
        /// Compresses the input file into a GZip file at the output path.
        /// </summary>
        /// <param name="inFilePath">string</param>
        /// <param name="outFilePath">string</param>
        /// <returns></returns>
        public bool CreateZip( string inFilePath, string outFilePath) {
            // When the component failed to unlock, this returns false without touching the error
            // state, so the message set by the constructor is what callers see.
            if (unlocked) {
                try {
                    bool bSuccess = gzip.CompressFile(inFilePath, outFilePath);
                    // On failure, keep the component's own error text so callers can read it
                    // through GetErrorMessage.
                    if (bSuccess != true) {
                        strErrorMessage = gzip.LastErrorText;
                        bHasErrors = true;
                        return false;
                    }
                    return bSuccess;
                } catch(System.Exception e) {
                    strErrorMessage = e.Message;
                    bHasErrors = true;
                }
            }
            return false;
        }
		public bool CreateZip()
		{
			return false;
		}
		public bool AppendIntoZip(string filename)
		{
			return false;
		}
	}
}
