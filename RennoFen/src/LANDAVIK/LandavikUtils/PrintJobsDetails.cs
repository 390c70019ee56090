using System.IO;
using LANDAVIK.LandavikPrintJob;

namespace LANDAVIK.LandavikUtils
{
    /// <summary>
    /// What the spooled job asks for: read from the job's own lines and its data state file.
    /// </summary>
    public class PrintJobsDetails
    {
        /// <summary>
        /// The print server the job was last sent to; Finalize reports it.
        /// </summary>
        public static string uploadedPrintServer = string.Empty;

        public DriverType Driver { get; private set; }
        public int Pages { get; private set; }
        public int Copies { get; private set; }
        public bool HasValidPaperSize { get; private set; }
        public string DocumentName { get; private set; }
        public PrintColor Color { get; private set; }
        public bool Duplex { get; private set; }

        public void Initialize(DriverType driver, string wddFile)
        {
            Driver = driver;
            int pages = 0;
            int copies = 1;
            bool validPaperSize = true;
            Utils.determinePagesCountSize(wddFile, ref pages, ref copies, ref validPaperSize);
            Pages = pages;
            Copies = copies;
            HasValidPaperSize = validPaperSize;
            DocumentName = LibPrint.JobInfoFromIni1(Utils.GetDataStateFileName(wddFile)).pDocument;

            // "%%BeginFeature: *ColorModel Gray" prints in monochrome, any other model in colour;
            // "%%BeginFeature: *Duplex None" prints one side, DuplexNoTumble or DuplexTumble both.
            string ColorModelStr = "%%BeginFeature: *ColorModel ";
            string DuplexStr = "%%BeginFeature: *Duplex ";
            Color = PrintColor.Monochrome;
            Duplex = false;
            foreach (string line in File.ReadLines(wddFile))
            {
                if (line.StartsWith(ColorModelStr))
                    Color = line.Substring(ColorModelStr.Length).Trim() == "Gray" ? PrintColor.Monochrome : PrintColor.Color;
                else if (line.StartsWith(DuplexStr))
                    Duplex = line.Substring(DuplexStr.Length).Trim() != "None";
            }
            Utils.m_appLogger.Info("Job: pages=" + Pages + " copies=" + Copies + " validPaperSize=" + HasValidPaperSize + " document=" + DocumentName + " color=" + Color + " duplex=" + Duplex);
        }
    }
}
