/*
 * Checks print-job analysis: page, copy and paper-size counting through
 * Utils.determinePagesCountSize, the full read into GlobalParams.prnDetails, blank-job detection,
 * and the data-state file's name and contents. Jobs are built by TestEnv from lines or taken from
 * samples, and some checks run both with findstr on PATH and with it hidden. Tests that change the
 * static LocalePaperSize put it back to Letter.
 */
using System;
using System.IO;
using System.Linq;
using LANDAVIK.LandavikPrintJob;
using LANDAVIK.LandavikUtils;
using Xunit;

namespace RennoFen.Tests
{
    /// <summary>
    /// The job analysis, through Utils and PrintJobsDetails as LoadingScreen calls them.
    /// </summary>
    public class JobAnalysisTests
    {
        /// <summary>
        /// Header read as 2 pages per sheet (MultiPage=2), 3 copies and Letter paper.
        /// </summary>
        static readonly string[] Header = { "@PJL OKIAUXJOBINFO DATA=\"MultiPage=2\"", "%!PS-Adobe-3.0", "%%BeginNonPPDFeature: NumCopies 3", "%%BeginFeature: *PageSize Letter" };

        /// <summary>
        /// Wraps the ref-parameter API as out parameters, starting every count at zero and false.
        /// </summary>
        static void Count(string wdd, out int pages, out int copies, out bool validPaperSize)
        {
            pages = 0;
            copies = 0;
            validPaperSize = false;
            Utils.determinePagesCountSize(wdd, ref pages, ref copies, ref validPaperSize);
        }

        static void WithoutFindstr(Action action)
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            // Drops each PATH directory holding a findstr file, splitting on ':' as on Unix, so
            // the analysis takes its path without findstr.
            Environment.SetEnvironmentVariable("PATH", string.Join(":", path.Split(':').Where(d => !File.Exists(Path.Combine(d, "findstr")))));
            try
            {
                action();
            }
            finally
            {
                // Restored in finally, so a failed assertion inside the action does not leave PATH
                // stripped for later tests.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void GoodJobIsReadWithItsDocumentNameAndFeatures()
        {
            GlobalParams.LocalePaperSize = PrintPaperSize.Letter;
            GlobalParams.wddFileName = TestEnv.SampleJob("0001");
            Utils.initPrintInfo(false);
            // The same object is asserted after the second initPrintInfo call, so that call must
            // update prnDetails in place for the later assertions to hold.
            PrintJobsDetails job = GlobalParams.prnDetails;
            Assert.False(GlobalParams.IsPrintJobEmpty);
            Assert.Equal(DriverType.PostScript, job.Driver);
            Assert.Equal(2, job.Pages);
            Assert.Equal(2, job.Copies);
            Assert.True(job.HasValidPaperSize);
            Assert.Equal("Sample Report.docx", job.DocumentName);
            Assert.Equal(2, (int)job.Color);
            Assert.True(job.Duplex);

            // Rewrites the job to Gray colour and no duplex, so re-reading turns Color from 2 to 1
            // and Duplex to false.
            File.WriteAllText(GlobalParams.wddFileName, File.ReadAllText(GlobalParams.wddFileName).Replace("*ColorModel CMYK", "*ColorModel Gray").Replace("*Duplex DuplexNoTumble", "*Duplex None"));
            Utils.initPrintInfo(true);
            Assert.Equal(DriverType.PCL, job.Driver);
            Assert.Equal(1, (int)job.Color);
            Assert.False(job.Duplex);
        }

        [Fact]
        public void PagesAreDividedByNupRoundedUpWithOrWithoutFindstr()
        {
            string wdd = TestEnv.Job(Header.Concat(Enumerable.Range(1, 5).Select(p => "(%%[Page: " + p + "]%%) = flush")).ToArray());
            int pages, copies;
            bool valid;
            Count(wdd, out pages, out copies, out valid);
            // Five page lines at 2 per sheet give ceil(5 / 2) = 3 pages; valid needs the locale
            // size to be Letter, which the other tests restore.
            Assert.Equal(new object[] { 3, 3, true }, new object[] { pages, copies, valid });
            WithoutFindstr(() => Count(wdd, out pages, out copies, out valid));
            Assert.Equal(new object[] { 3, 3, true }, new object[] { pages, copies, valid });
        }

        [Theory]
        [InlineData(PrintPaperSize.Letter, "Letter", "A4")]
        [InlineData(PrintPaperSize.A4, "A4", "Letter")]
        [InlineData(PrintPaperSize.Legal, "Legal", "A4")]
        [InlineData(PrintPaperSize.A3, "A3", "Legal")]
        public void OnlyTheLocalePaperSizeIsAccepted(PrintPaperSize locale, string same, string other)
        {
            GlobalParams.LocalePaperSize = locale;
            int pages, copies;
            bool valid;
            Count(TestEnv.Job("%%BeginFeature: *PageSize " + same, "(%%[Page: 1]%%) = flush"), out pages, out copies, out valid);
            Assert.True(valid);
            Count(TestEnv.Job("%%BeginFeature: *PageSize " + other, "(%%[Page: 1]%%) = flush"), out pages, out copies, out valid);
            Assert.False(valid);
            // Puts the static locale back to Letter for the other tests.
            GlobalParams.LocalePaperSize = PrintPaperSize.Letter;
        }

        [Fact]
        public void PageLinesWithTwoNumbersAreCountedByThePageNumber()
        {
            int pages, copies;
            bool valid;
            // Three lines each numbered "p, 3" count as 3 pages, so at 2 per sheet ceil(3 / 2) =
            // 2.
            Count(TestEnv.Job(Header.Concat(Enumerable.Range(1, 3).Select(p => "(%%[Page: " + p + ", 3]%%) = flush")).ToArray()), out pages, out copies, out valid);
            Assert.Equal(2, pages);
        }

        [Fact]
        public void BlankJobsAreFoundThroughFindstrOnly()
        {
            string blank = TestEnv.SampleJob("BLNK");
            Assert.True(Utils.IsPrintJobEmpty(blank));
            Assert.False(Utils.IsPrintJobEmpty(TestEnv.SampleJob("0001")));
            // With findstr hidden, the blank sample is no longer found blank, so blank detection
            // depends on findstr.
            WithoutFindstr(() => Assert.False(Utils.IsPrintJobEmpty(blank)));
            // A short PCL job with text between its escape sequences is not blank.
            Assert.False(Utils.IsPrintJobEmpty(TestEnv.Job("\u001bE\u001b&l1X", "Page one of a PCL job", "\u001bE")));
        }

        [Fact]
        public void DataStateFileIsReadThroughIniWithDecimalAndHexNumbers()
        {
            // The data-state name swaps the WDD prefix for DSF and keeps the same folder.
            Assert.Equal(Path.Combine("/jobs", "DSF0042.prn"), Utils.GetDataStateFileName(Path.Combine("/jobs", "WDD0042.prn")));
            string dsf = Utils.GetDataStateFileName(TestEnv.SampleJob("0001"));
            Winspool.JOB_INFO_1 info = LibPrint.JobInfoFromIni1(dsf);
            Assert.Equal("Sample Report.docx", info.pDocument);
            Assert.Equal("student", info.pUserName);
            Assert.Equal(16u, info.Status);
            Assert.Equal(2u, info.TotalPages);
        }
    }
}
