using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Drawing;
using log4net;
using System.Reflection;
using System.Security.Cryptography;
using Landavik.Network;



namespace LANDAVIK.LandavikUtils
{
    class Utils
    {
        public static readonly ILog m_appLogger = Logger.Create();
        internal static void appInit()
        {
            //Init/store constants
            GlobalConstants.initConstants();
            GlobalConstants.printConstants();

            //Init/store global params
            GlobalParams.initParams();
        }

        public static string GetDataStateFileName(string strDataFile)
        {
            string fname = Path.GetFileName(strDataFile);
            // Swaps the first three characters of the file name for "DSF" and keeps the folder, so
            // "WDD0042.prn" maps to "DSF0042.prn". A file name shorter than three characters makes
            // Remove throw.
            return Path.Combine(Path.GetDirectoryName(strDataFile), fname.Remove(0,3).Insert(0,"DSF"));   
        }
    
        internal static bool requiredFilesPresent()
        {
            bool bRet = false;
            // Check here if required files such as dsf are present
            GlobalParams.dsfFileName = GetDataStateFileName(GlobalParams.wddFileName);
            m_appLogger.Info("DSF FileName:" + GlobalParams.dsfFileName);
            // The WDD file is checked first, and only the first missing file is reported to the
            // server.
            bool fileExists = File.Exists(GlobalParams.wddFileName);
            if (!fileExists)
            {
                m_appLogger.Info("WDD File doesn't exist");
                GlobalParams.wsManager.ReportError(GlobalParams.fileID, GlobalParams.wddFileName + " File doesn't exist", "", "");
                return bRet;
            }
            fileExists = File.Exists(GlobalParams.dsfFileName);
            if (!fileExists)
            {
                m_appLogger.Info("DSF File doesn't exist");
                GlobalParams.wsManager.ReportError(GlobalParams.fileID, GlobalParams.dsfFileName + " File doesn't exist", "", "");
                return bRet;
            }
            return true;
        }

        /// <summary>
        /// based on Landavik.Config "GuestPrintingEnabled" value (whether admin has enabled this feature) 
        /// and landavik.config StudentLabPC value (to identify this is release station or not)
        /// we decide whether to enable guest printing mode 
        /// </summary>
        /// <returns>true if guest printing mode should be enabled</returns>
        public static bool IsGuestPrintingAvailable()
        {   
            bool notused = false;
            // default behavior should be guest printing is disabled and student logon is enabled
            bool isGuestPrintEnabled = false; 
            // get guest printing enabled value
            if((Convert.ToBoolean(LandavikConfig.GetProperty("GuestPrintingEnabled", "true", ref notused))) &&
                !GlobalParams.IsStudentPC)
                isGuestPrintEnabled = true;
           return isGuestPrintEnabled;
        }


        
        
        /// to determine printjob driver's type (i.e, PCL or PS or PDF) and initialize its characteristics
        public static void initPrintInfo(  bool IsPCLDriver )
        {

            if (IsPCLDriver)
                GlobalParams.prnDetails.Initialize(DriverType.PCL, GlobalParams.wddFileName);
            else
                GlobalParams.prnDetails.Initialize(DriverType.PostScript, GlobalParams.wddFileName);
        }


        /// The below method is used to perform clean up procedures after 
        /// release to be done, and then ends the program.
        public static void cleanUpAndStopApplication()
        {
            // Job files are deleted only in PROD, so staging and test runs keep them for
            // inspection.
            if (GlobalConstants.runEnv == environment.PROD)
            {
                m_appLogger.Info("Starting deletion of specific print files");
                deleteFile(GlobalParams.intermediateFilePath);
                deleteFile(GlobalParams.wddFileName);
                deleteFile(GlobalParams.dsfFileName);
                // Activity keeps the folder in zipFilePath and the name in zipFileName.
                deleteFile(GlobalParams.zipFilePath + GlobalParams.zipFileName);
                m_appLogger.Info("Shutting application down");
            }
            Environment.Exit(0);
        }

        /// Method to delete all temporary and log files on shut down
        private static void deleteFilesInFolder()
        {
            if (GlobalConstants.runEnv == environment.PROD)
            {
                m_appLogger.Debug("deleteFilesInFolder, attempting to delete all files in folder: " + GlobalConstants.localWorkingDir);
                // Each file is deleted in its own try block, so a locked file is logged and the
                // rest are still removed.
                string[] files = Directory.GetFiles(GlobalConstants.localWorkingDir);
                foreach (string fileName in files)
                {
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch (Exception e)
                    {
                        m_appLogger.Info("deleteFilesInFolder, cannot delete file, error" + e.Message);
                    }
                }
            }
            else
            {
                m_appLogger.Debug("deleteFilesInFolder, skipping delete of files as ENV ");
            }
        }

        /// Method to delete the specified file from the specified path
        private static void deleteFile(string filePath)
        {
            m_appLogger.Info("deleteFile, attempting to delete: " + filePath);
            try
            {
                m_appLogger.Info("deleteFile, deleting file:" + filePath);
                File.Delete(filePath);
            }
            catch (Exception e)
            {
                m_appLogger.Info("deleteFile, cannot delete file, error" + e.Message);
            }

        }

        internal static bool compressFile(ref string errorMessage)
        { 
            bool bRet = false;
            // The archive is named after the release code, so "AB12" gives "AB12.prn.zip".
            GlobalParams.zipFileName = GlobalParams.releaseCode + ".prn.zip";
            // This is plain string concatenation, so localWorkingDir must end with a path
            // separator.
            GlobalParams.zipFilePath = GlobalConstants.localWorkingDir + GlobalParams.zipFileName;

            m_appLogger.Info("ZipFileName:" + GlobalParams.zipFileName);
            m_appLogger.Info("ZipFilePath:" + GlobalParams.zipFilePath);


            try
            {   m_appLogger.Info("Creating zipfile");
                GZipStream zipFile =
                    new GZipStream(new FileStream
                        (GlobalParams.zipFilePath, FileMode.Create), CompressionMode.Compress);
                m_appLogger.Info("Starting compression");
                if (zipFile != null)
                {
                    // The job is copied in 2048-byte chunks, and the last read may fill only part
                    // of the buffer, so only numBytes are written.
                    byte[] bytes = new byte[2048];
                    int numBytes = 0;
                    FileStream sourceStream = new FileStream(GlobalParams.wddFileName, FileMode.Open);
                    while ((numBytes = sourceStream.Read(bytes, 0, 2048)) > 0)
                    { 
                            zipFile.Write(bytes, 0, numBytes);
                    }


                    // The gzip stream is closed before the sizes are read, so the archive length
                    // on disk includes the final compressed block.
                    zipFile.Flush();
                    sourceStream.Close();
                    zipFile.Close();
                    
                    errorMessage = "Success";
                    bRet = true;
                    FileInfo fInfo = new FileInfo(GlobalParams.wddFileName);
                    GlobalParams.sizeBeforeCompression = fInfo.Length;

                    fInfo = new FileInfo(GlobalParams.zipFilePath);
                    GlobalParams.sizeAfterCompression = fInfo.Length;
                    m_appLogger.Info("Size before:" + GlobalParams.sizeBeforeCompression.ToString() + " Size after compression:" + GlobalParams.sizeAfterCompression.ToString());
                }
                else
                {
                    errorMessage = "Cannot create target zip file";
                    bRet = false;
                }
            }
            catch (Exception ex)
            {
                m_appLogger.Info("Error in compressing file:" + ex.Message + ex.StackTrace);
                errorMessage = ex.Message;
                bRet = false;
            }

            return bRet;
                
        }

         /// <summary>
        /// Use Findstr utility to get Pages, Copies metadata lines from source wddFile
        /// </summary>
        /// <param name="wddfilePath">wddfilepath</param>
        /// <param name="metalines">output  string of list of lines separated by new line separator</param>
        /// <returns></returns>
        public static bool getMetaDataLinesFromWDDFile(string wddfilePath, ref string metalines)
        {
            try
            {
                var findstr = new Process();
                findstr.StartInfo.FileName = "findstr";
                // The quoted search text holds four space-separated terms, and findstr prints
                // every line that matches any of them. This gathers the page size, n-up, copies
                // and page count lines in one pass.
                findstr.StartInfo.Arguments = "\"*PageSize MultiPage NumCopies %%[Page:\" \"" + wddfilePath + "\"";
                findstr.StartInfo.UseShellExecute = false;
                findstr.StartInfo.RedirectStandardOutput = true;
                findstr.Start();
                // Standard output is read to the end before WaitForExit. Waiting first could block
                // once the pipe buffer fills.
                metalines = findstr.StandardOutput.ReadToEnd();
                m_appLogger.Debug("WDDFile MetaData line is :" + metalines);
                findstr.WaitForExit();
                
            }
            catch (Exception) { m_appLogger.Info("Unable to find metalines using findstr"); return false; }

            return true;
        }

        public static void determinePagesCountSize(string wddFilePath, ref int numPages, ref int numCopies, ref bool allowedPaperSize)
        {
            string metalines = "";
            
            // The blank-job check runs before the page count is parsed, and its result does not
            // depend on that parsing.
            GlobalParams.IsPrintJobEmpty = IsPrintJobEmpty(wddFilePath);
            
            bool success = getMetaDataLinesFromWDDFile(wddFilePath, ref metalines);
            m_appLogger.Info("Found meta lines values: " + success);
            // These defaults stand when the job has no matching lines. numPages keeps whatever
            // value the caller passed in.
            allowedPaperSize = true;
            numCopies = 1;
            int nupval = 1;
            // The leading "^" makes this string one character longer than the text it matches.
            // Substring therefore also skips the space after "NumCopies", and Trim removes any
            // further spaces.
            string NumCopiesStr = "^%%BeginNonPPDFeature: NumCopies";
            Regex numCpsMatch = new Regex(@"%%BeginNonPPDFeature: NumCopies");

            string TotalNumPagesStrBegin = "(%%[Page:";
            string TotalNumPagesStrEnd = "]%%)";
            // The page count is taken from the text between "(%%[Page:" (9 characters) and "]%%)".
            // For "(%%[Page: 5]%%)" the close is at index 11, so length 2 gives " 5", which is 5.
            // In the "1, 3" form the page number is the one before the comma.
            Regex pgsMatch = new Regex(@"^\(%%\[Page:"); // there are two fll patterns for total number of pages line in wddFile 
            // 1. (%%[Page: 1, 3]%%) 2. (%%[Page: 1]%%)

            //Assumes letter, if there is A4 default use of that paper size
            string expectedPaperSizeStr = "%%BeginFeature: *PageSize Letter";
            Regex printPaperSizeBegin = new Regex(@"%%BeginFeature: \*PageSize");
            
            // The n-up value is read from just after "MultiPage=" up to the next double quote.
            // DATA="MultiPage=4" gives 4.
            string NupValueStr = "@PJL OKIAUXJOBINFO DATA=\"MultiPage=";
            Regex NupValueRegx = new Regex(@"@PJL OKIAUXJOBINFO DATA=""MultiPage=");
            string NupValueDelim = "\"";

            try
            {
                // Both branches apply the same rules per line, and when a value appears more than
                // once the last matching line wins.
                if (!success)
                {
                    using (StreamReader file = new StreamReader(wddFilePath))
                    {
                        string line;

                        while ((line = file.ReadLine()) != null)
                        {
                            Match match = numCpsMatch.Match(line);
                            if(match.Success)
                            {
                                string numCopiesVal = line.Substring(NumCopiesStr.Length).Trim();
                                numCopies = Convert.ToInt32(numCopiesVal);
                            }
                            
                            Match matchpgs = pgsMatch.Match(line);
                            if (matchpgs.Success)
                            {
                                int indexof = line.IndexOf(TotalNumPagesStrEnd);
                                int len = indexof - TotalNumPagesStrBegin.Length;
                                string pgnum = line.Substring(TotalNumPagesStrBegin.Length, len).Trim();
                                numPages = Convert.ToInt32(pgnum.Split(',')[0]);
                            }

                            // The first PageSize line that does not name the locale's paper size
                            // returns at once. The n-up division below is then skipped, so
                            // numPages is left as read so far.
                            Match matchPaper = printPaperSizeBegin.Match(line);
                            if (matchPaper.Success)
                            {
                                if (GlobalParams.LocalePaperSize == PrintPaperSize.Letter)
                                {
                                    if (!line.Contains(expectedPaperSizeStr))
                                    {
                                        allowedPaperSize = false;
                                        return;
                                    }

                                }
                                if (GlobalParams.LocalePaperSize == PrintPaperSize.A4)
                                {
                                    // The expected string is overwritten here because it was
                                    // initialised for Letter.
                                    expectedPaperSizeStr = "%%BeginFeature: *PageSize A4";
                                    if (!line.Contains(expectedPaperSizeStr))
                                    {
                                        allowedPaperSize = false;
                                        return;
                                    }

                                }
                                if (GlobalParams.LocalePaperSize == PrintPaperSize.Legal)
                                {
                                    expectedPaperSizeStr = "%%BeginFeature: *PageSize Legal";
                                    if (!line.Contains(expectedPaperSizeStr))
                                    {
                                        allowedPaperSize = false;
                                        return;
                                    }

                                }
                                if (GlobalParams.LocalePaperSize == PrintPaperSize.A3)
                                {
                                    expectedPaperSizeStr = "%%BeginFeature: *PageSize A3";
                                    if (!line.Contains(expectedPaperSizeStr))
                                    {
                                        allowedPaperSize = false;
                                        return;
                                    }

                                }

                            }
                            Match matchNupVal = NupValueRegx.Match(line);
                            if (matchNupVal.Success)
                            {
                                int indexof = line.IndexOf(NupValueDelim, NupValueStr.Length);
                                int len = indexof - NupValueStr.Length;
                                string nupstr = line.Substring(NupValueStr.Length, len);
                                nupval = Convert.ToInt32(nupstr);
                            }
                            
                        }

                    }

                }
                else
                {
                    // findstr output is split on the platform newline, so a trailing newline
                    // leaves an empty last element, which matches nothing.
                    string[] lines = Regex.Split(metalines, Environment.NewLine);
                    m_appLogger.Info("Number of meta lines found in print file:" + lines.Length);
                    for (int i = 0; i < lines.Length; i++)
                    {
                        string line = lines[i];
                        Match match = numCpsMatch.Match(line);
                        if(match.Success)
                        {
                            string numCopiesVal = line.Substring(NumCopiesStr.Length).Trim();
                            numCopies = Convert.ToInt32(numCopiesVal);
                        }
                        
                        Match matchpgs = pgsMatch.Match(line);
                        if (matchpgs.Success)
                        {
                            int indexof = line.IndexOf(TotalNumPagesStrEnd);
                            int len = indexof - TotalNumPagesStrBegin.Length;
                            string pgnum = line.Substring(TotalNumPagesStrBegin.Length, len).Trim();
                            numPages = Convert.ToInt32(pgnum.Split(',')[0]);
                        }

                        Match matchPaper = printPaperSizeBegin.Match(line);
                        if (matchPaper.Success)
                        {
                            if (GlobalParams.LocalePaperSize== PrintPaperSize.Letter)
                            {
                                if (!line.Contains(expectedPaperSizeStr))
                                {
                                    allowedPaperSize = false;
                                    return;
                                }

                            }
                            if (GlobalParams.LocalePaperSize == PrintPaperSize.A4)
                            {
                                expectedPaperSizeStr = "%%BeginFeature: *PageSize A4";
                                if (!line.Contains(expectedPaperSizeStr))
                                {
                                    allowedPaperSize = false;
                                    return;
                                }

                            }
                            if (GlobalParams.LocalePaperSize == PrintPaperSize.Legal)
                            {
                                expectedPaperSizeStr = "%%BeginFeature: *PageSize Legal";
                                if (!line.Contains(expectedPaperSizeStr))
                                {
                                    allowedPaperSize = false;
                                    return;
                                }

                            }
                            if (GlobalParams.LocalePaperSize == PrintPaperSize.A3)
                            {
                                expectedPaperSizeStr = "%%BeginFeature: *PageSize A3";
                                if (!line.Contains(expectedPaperSizeStr))
                                {
                                    allowedPaperSize = false;
                                    return;
                                }

                            }

                        }
                        Match matchNupVal = NupValueRegx.Match(line);
                        if (matchNupVal.Success)
                        {
                            int indexof = line.IndexOf(NupValueDelim, NupValueStr.Length);
                            int len = indexof - NupValueStr.Length;
                            string nupstr = line.Substring(NupValueStr.Length, len);
                            nupval = Convert.ToInt32(nupstr);
                        }

                    }
                }
                m_appLogger.Info("NumPages before:" + numPages + " nupvalues:" + nupval );
                // Sheets are rounded up, so 5 pages at 2-up give ceil(2.5) = 3.
                numPages = (int)(Math.Ceiling((double)numPages / (double) nupval));
                


                 
            }
            catch (Exception ex)
            {
                // Any parse error is only logged, and the ref values keep whatever was set before
                // the error.
                m_appLogger.Error("Error during print job count/size determination:" + ex.Message + ex.StackTrace + ex.InnerException + (ex.InnerException != null ? ex.InnerException.StackTrace : ""));
            }
        }

        public static environment GetRunningEnvironment()
        {
            bool found = true;
            // A missing setting defaults to STAGING. The match ignores case, and any value other
            // than staging or prod is treated as TEST.
            string strEnv = LandavikConfig.GetProperty("Environment", "STAGING", ref found);
            if (strEnv.ToLower() == "staging") return environment.STAGING;
            if (strEnv.ToLower() == "prod") return environment.PROD;
            return environment.TEST;

        }
        public static string GetSoftwareLanguage()
        {
            bool found = false;
            string lang = LandavikConfig.GetProperty("Language", "English", ref found);
            // An empty configured language falls back to English.
            if (!String.IsNullOrEmpty(lang)) return lang;
            return "English";
        }

        public static System.IO.Stream GetFileStream(string resourceName)
        {
            Assembly a = Assembly.GetExecutingAssembly(); // your assembly
            // resourceName must be the full manifest resource name, including the default namespace
            // and folders.
            return a.GetManifestResourceStream(resourceName);
            
        }

        public static string GetRSAKey(System.IO.Stream stream) {
            StreamReader tr = new StreamReader(stream);
            return tr.ReadToEnd();
        }

        internal static string getPSUrl(string printServer)
        {
            switch (GetRunningEnvironment())
            {
                case environment.STAGING: return "https://" + printServer + "/ps/ftop2ps.php"; 
                // Only TEST uses plain http. STAGING and PROD use https with the same path.
                case environment.TEST: return "http://" + printServer + "/ps/ftop2ps.php"; 
                case environment.PROD: return "https://" + printServer + "/ps/ftop2ps.php"; 
                
            }
            return string.Empty;
        }

        internal static bool IsPrintJobEmpty(String wddPath)
        {
            try
            {
                Process _wddHelper = new Process();
                _wddHelper.StartInfo.FileName = "findstr";
                // /N prefixes each matching line with its line number and a colon, as in
                // "10:%%EndPageSetup". /R treats the two space-separated patterns as regular
                // expressions anchored at line start.
                _wddHelper.StartInfo.Arguments = "/N /R \"^%%EndPageSetup ^LH\" \"" + wddPath + "\"";
                _wddHelper.StartInfo.UseShellExecute = false;
                _wddHelper.StartInfo.RedirectStandardOutput = true;
                _wddHelper.Start();
                String results = _wddHelper.StandardOutput.ReadToEnd();
                _wddHelper.WaitForExit();

                StringReader reader = new StringReader(results);
                String result = reader.ReadLine();
                // Results are read in pairs: a %%EndPageSetup line, then the LH line that closes
                // that page.
                while (result != null)
                {
                    // A matched line that itself contains a colon splits into more than two parts,
                    // which throws and is reported as not empty.
                    String[] endPageSetup = result.Split(new char[] { ':' });
                    if (endPageSetup.Length != 2)
                    {
                        throw new Exception("Incorred Page Setup Data length");
                    }
                    if (endPageSetup[1] != "%%EndPageSetup")
                    {
                        throw new Exception(String.Format("Expected %%EndPageSetup.  Received: {0}", endPageSetup[1]));
                    }
                    // If the output ends after a %%EndPageSetup with no LH, result is null, the
                    // Split throws, and the catch returns false.
                    result = reader.ReadLine();

                    String[] firstLH = result.Split(new char[] { ':' });
                    if (firstLH.Length != 2)
                    {
                        throw new Exception("Incorred LH Data length");
                    }
                    if (firstLH[1] != "LH")
                    {
                        throw new Exception(String.Format("Expected LH.  Received: {0}", firstLH[1]));
                    }

                    //If there are more than 2 lines between page setup and page end consider the print as not blank
                    if (Convert.ToInt32(firstLH[0]) - Convert.ToInt32(endPageSetup[0]) > 2)
                    {
                        return false;
                    }
                    result = reader.ReadLine();
                }

                // Reached when every page was blank; a job in which findstr found no matching lines
                // at all has no page setup to judge and is not empty.
                return results.Length > 0;
            }
            catch (Exception ex)
            {
                m_appLogger.Error("An error occurred trying to determine the existence of printable pages." + Environment.NewLine + ex.ToString());
                // Any error yields "not empty", so an unreadable job is still treated as
                // printable.
                return false;
            }
            
        }
    }

    public class SimpleCrypto
    {
        public static string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {   // Convert strings into byte arrays.
            // Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8 
            // encoding.
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            // The IV bytes must match the Rijndael block size, which defaults to 16 bytes, so
            // initVector needs 16 ASCII characters.
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

            // Convert our plaintext into a byte array.
            // Let us assume that plaintext contains UTF8-encoded characters.
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // First, we must create a password, from which the key will be derived.
            // This password will be generated from the specified passphrase and 
            // salt value. The password will be created using the specified hash 
            // algorithm. Password creation can be done in several iterations.
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate encryptor from the existing key bytes and initialization 
            // vector. Key size will be defined based on the number of the key 
            // bytes.
            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream();

            // Define cryptographic stream (always use Write mode for encryption).
            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
            // Start encrypting.
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memoryStream into a byte array.
            byte[] cipherTextBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();
            // The cipher bytes were copied out with ToArray before the streams close, so closing
            // does not lose them.
            cryptoStream.Close();

            // Convert encrypted data into a base64-encoded string.
            string cipherText = Convert.ToBase64String(cipherTextBytes);

            // Return encrypted string.
            return cipherText;
        }

        /// <summary>
        /// Every parameter must equal the one used in Encrypt, or the padding check fails and the
        /// read throws.
        /// </summary>
        public static string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            // Convert strings defining encryption key characteristics into byte
            // arrays. Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8
            // encoding.
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            // The salt and IV are encoded as ASCII, the same as in Encrypt, so both sides derive
            // identical bytes.
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

            // Convert our ciphertext into a byte array.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            // First, we must create a password, from which the key will be 
            // derived. This password will be generated from the specified 
            // passphrase and salt value. The password will be created using
            // the specified hash algorithm. Password creation can be done in
            // several iterations.
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate decryptor from the existing key bytes and initialization
            // vector. Key size will be defined based on the number of the key
            // bytes.
            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

            // Define cryptographic stream (always use Read mode for encryption).
            CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

            // Since at this point we don't know what the size of decrypted data
            // will be, allocate the buffer long enough to hold ciphertext;
            // plaintext is never longer than ciphertext.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];

            // Start decrypting.
            int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

            // Close both streams.
            memoryStream.Close();
            // Only decryptedByteCount bytes are decoded below, so the unused tail of the buffer is
            // ignored.
            cryptoStream.Close();

            // Convert decrypted data into a string.
            // Let us assume that the original plaintext string was UTF8-encoded.
            string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);

            // Return decrypted string.
            return plainText;
        }
    }
}
