/*
 * Builds a Winspool.JOB_INFO_1 print-job record from values stored in the "job" section of an Ini
 * object opened on strDataState. Strings are copied as read, and the counters are read with
 * GetUint32. The Winspool structs use sequential layout, so their field order matches the native
 * job record they are marshaled to.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace LANDAVIK.LandavikPrintJob
{
    class LibPrint
    {
        public static Winspool.JOB_INFO_1 JobInfoFromIni1(string strDataState)
        {
            // JobId and Submitted are never assigned below, so they keep their defaults: JobId is
            // 0 and every SYSTEMTIME field is 0.
            Winspool.JOB_INFO_1 jobInfo = new Winspool.JOB_INFO_1();
        
            Ini ini = new Ini();
            ini.Open(strDataState);
            // SetApp must run before the Get calls, because every key below is looked up in the
            // section chosen here.
            ini.SetApp("job");
            jobInfo.pPrinterName = ini.GetString("pPrinterName");
            jobInfo.pMachineName = ini.GetString("pMachineName");
            jobInfo.pUserName = ini.GetString("pUserName");
            jobInfo.pDocument = ini.GetString("pDocument");
            jobInfo.pDatatype = ini.GetString("pDatatype");
            jobInfo.pStatus = ini.GetString("pStatus");
            jobInfo.Status = ini.GetUint32("Status");
            jobInfo.Priority = ini.GetUint32("Priority");
            jobInfo.Position = ini.GetUint32("Position");
            jobInfo.TotalPages = ini.GetUint32("TotalPages");
            jobInfo.PagesPrinted = ini.GetUint32("PagesPrinted");
            return jobInfo;
        }
    }
    class Winspool
    {
        /// <summary>
        /// Sequential layout marshals fields in declaration order, so reordering or inserting
        /// fields here would misalign every field after the change in native code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct JOB_INFO_1
        {
            public int JobId;
            public string pPrinterName;
            public string pMachineName;
            public string pUserName;
            public string pDocument;
            public string pDatatype;
            public string pStatus;
            public uint Status;
            public uint Priority;
            public uint Position;
            public uint TotalPages;
            public uint PagesPrinted;
            public Winspool.SYSTEMTIME Submitted;
        }

        /// <summary>
        /// Eight 16-bit fields, in the same order as the native SYSTEMTIME.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]public struct SYSTEMTIME
        {
            public short wYear;
            public short wMonth;
            public short wDayOfWeek;
            public short wDay;
            public short wHour;
            public short wMinute;
            public short wSecond;
            public short wMilliseconds;
        }
    }
}
