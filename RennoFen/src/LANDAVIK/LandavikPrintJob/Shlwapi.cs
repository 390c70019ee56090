using System.Runtime.InteropServices;

namespace LANDAVIK.LandavikPrintJob
{
    class Shlwapi
    {
        /// <summary>
        /// Flag 1 (STIF_SUPPORT_HEX) also reads "0x" hexadecimal text.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        public static extern bool StrToIntEx(string pszString, int dwFlags, out int piRet);
    }
}
