/*
 * Writes report tables to a delimited text file, one line per header, row or sheet banner line.
 * The constructor opens the file and writes a "sep=" line naming the separator. The IWriter
 * callbacks then send every row through the same WriteLine primitive, and EscapeField quotes
 * fields as needed. The stream stays open until Dispose, which the caller must call so the output
 * is flushed and the file closed.
 */
using Dravarix.Base.Addin;
using Dravarix.Core.Attributes;
using Dravarix.Core.Listing.Tabulation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Dravarix.Core.Listing.Writing
{
    /// <summary>
    /// A writer which produces a CSV file.
    /// </summary>
    public class CsvWriter : IWriter, IDisposable
    {
        /// <summary>
        /// Initialise a new CSV writer.
        /// </summary>
        /// <param name="fileName">The name of the file to write to.</param>
        /// <param name="separator">The separator to use between columns.</param>
        public CsvWriter(string fileName, IReportConfig reportConfig, string separator = ";")
        {
            // Empty names are rejected as well as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException(nameof(fileName));

            // StreamWriter creates the file or overwrites an existing one.
            this.Writer = new StreamWriter(fileName);
            this.ReportConfig = reportConfig ?? throw new ArgumentNullException(nameof(reportConfig));
            this.Separator = separator;

            // excel can interpret the next line as a command instead of comment
            this.Writer.WriteLine("sep=" + this.Separator);
        }

        private TextWriter Writer { get; }
        public IReportConfig ReportConfig { get; }
        private string Separator { get; }

        // IWriter members
        public virtual void EnterSheet(string shortName, string longName)
        {
            this.WriteLine("########################################################");
            this.WriteLine(shortName);
            this.WriteLine();
            // Only the labels go through GetResource; the project values come from the static
            // AddinConfiguration.
            this.WriteLine(ReportConfig.GetResource("PROJECT CODE") + ": " + AddinConfiguration.Project.Code);
            this.WriteLine(ReportConfig.GetResource("PROJECT NAME") + ": " + AddinConfiguration.Project.Name);
            this.WriteLine(ReportConfig.GetResource("PROJECT DESCRIPTION") + ": " + AddinConfiguration.Project.Description);
            this.WriteLine();
            this.WriteLine(longName);
            this.WriteLine();
        }
        public void PreprocessData(PreparedTabular tabular)
        {

        }
        public void VisitHeader(IList<Cell> cells)
        {
            this.VisitRow(cells);
        }
        public void EnterSubtable(ISubtable subtable)
        {

        }
        public void VisitRows(IList<Cell[]> rows)
        {
            foreach (var row in rows)
                this.VisitRow(row);
        }
        public void VisitRow(IList<Cell> cells)
        {
            // Null cell values become null strings here, which EscapeField writes as empty fields.
            this.WriteLine(cells.Select(c => c.Value?.ToString()).ToArray<string>());
        }
        public void LeaveSubtable(ISubtable subtable)
        {

        }
        public void LeaveSheet()
        {

        }

        // writing primitives
        private void WriteLine(params string[] fields)
        {
            // The array is escaped in place before joining, so escaped text is what gets joined by
            // the separator.
            for (int i = 0; i < fields.Length; ++i)
                fields[i] = this.EscapeField(fields[i]);

            this.Writer.WriteLine(string.Join(this.Separator, fields));
        }
        private void WriteLine()
        {
            this.Writer.WriteLine();
        }
        // I did not think escaping was about this much pain and overhead
        private string EscapeField(object value)
        {
            if (value == null)
                return "";

            var s = value.ToString();

            if (string.IsNullOrEmpty(s))
                return "";

            // Quotes are doubled first, so any field that had a quote still contains one and is
            // always wrapped: a"b is written as "a""b".
            s = s.Replace("\"", "\"\"");

            // The check uses the configured separator, so with the default ";" the value 1;2 is
            // written as "1;2" in quotes.
            if (s.Contains("\"") || s.Contains(this.Separator) || s.Contains("\n") || s.Contains("\r"))
                return "\"" + s + "\"";

            return s;
        }

        // disposables
        public void Dispose()
        {
            this.Writer.Dispose();
        }
    }
}
