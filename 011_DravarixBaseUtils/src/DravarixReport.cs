using System;
using System.Collections.Generic;
using System.IO;

namespace Dravarix.Base.Utils
{
    /// <summary>
    /// writes report files, one line each
    /// </summary>
    public static class DravarixReport
    {
        public static string ReportDirectory { get; set; }

        /// <summary>
        /// writes the lines to "filename.log" in <see cref="ReportDirectory"/>
        /// </summary>
        public static void Create(string filename, Func<IEnumerable<string>> getLines)
        {
            Write(ReportDirectory, filename, getLines);
        }

        /// <summary>
        /// writes the lines to "filename.log" in the user's temporary folder
        /// </summary>
        public static void CreateTemp(string filename, Func<IEnumerable<string>> getLines)
        {
            Write(Path.GetTempPath(), filename, getLines);
        }

        private static void Write(string directory, string filename, Func<IEnumerable<string>> getLines)
        {
            Directory.CreateDirectory(directory);
            File.WriteAllLines(Path.Combine(directory, filename + ".log"), getLines());
        }
    }
}
