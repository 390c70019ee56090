/*
 * Parses a string with Shlwapi.StrToIntEx and returns the int cast to uint.
 */
namespace LANDAVIK.LandavikPrintJob
{
    class Str
    {


        public static uint ToIntEx(string str)
        {
            int base10Value;
            Shlwapi.StrToIntEx(str, 0x00000001, out base10Value);
            return (uint)base10Value;
        }
    }
}
