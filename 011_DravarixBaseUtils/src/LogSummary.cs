using System;
using System.Collections;
using System.Collections.Generic;

namespace Dravarix.Base.Utils
{
    /// <summary>
    /// lines of a check or setup report: headings by level, lines and times
    /// </summary>
    public class LogSummary : IEnumerable<string>
    {
        private readonly List<string> _lines = new List<string>();

        /// <summary>
        /// level 0 is a plain line; level 1, 2, ... a heading of that depth
        /// </summary>
        public void AddBlock(string text, int level)
        {
            _lines.Add(level > 0 ? new string('#', level) + " " + text : text);
        }

        public void AddBlock(IEnumerable<string> lines)
        {
            _lines.AddRange(lines);
        }

        public void AddLine(string line)
        {
            _lines.Add(line);
        }

        public void AddEmptyLine()
        {
            _lines.Add("");
        }

        public void AddTime(string caption = null)
        {
            var time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _lines.Add(caption == null ? time : $"{caption}: {time}");
        }

        public IEnumerator<string> GetEnumerator() => _lines.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
