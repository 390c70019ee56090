using System;
using System.IO;

namespace LANDAVIK.LandavikPrintJob
{
    /// <summary>
    /// Reads keys of one section ("app") of an INI file; names match without regard to case and a
    /// missing key reads as an empty string.
    /// </summary>
    class Ini
    {
        private string[] lines = new string[0];
        private string app = string.Empty;

        public void Open(string fileName)
        {
            lines = File.ReadAllLines(fileName);
        }

        public void SetApp(string appName)
        {
            app = appName;
        }

        public string GetString(string key)
        {
            string section = null;
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int equals = line.IndexOf('=');
                if (equals > 0 && string.Equals(section, app, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(equals + 1).Trim();
                }
            }
            return string.Empty;
        }

        public uint GetUint32(string key)
        {
            return Str.ToIntEx(GetString(key));
        }
    }
}
