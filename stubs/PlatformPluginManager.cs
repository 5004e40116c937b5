// Stand-in for PM's native platform plug-in and the maker's server behind it (not rebuilt): the parameters the
// server last sent are read from the key=value lines of the file that PM_PARAMETERS_FILE names.
using System;
using System.Collections.Generic;
using System.IO;

namespace PM
{
    public static class PlatformPluginManager
    {
        /// <summary>
        /// Null where no parameters are kept: no file named, or no such file.
        /// </summary>
        public static Dictionary<string, string> GetLocalParameters()
        {
            string path = Environment.GetEnvironmentVariable("PM_PARAMETERS_FILE");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(path))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                {
                    parameters[line.Substring(0, separator)] = line.Substring(separator + 1);
                }
            }
            return parameters;
        }
    }
}
