using System.Text.RegularExpressions;

namespace Dravarix.Core.Utils
{
    /// <summary>
    /// Text handed to the host as an attribute value or a drawing text.
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// The host takes a text as one line (PML fails on a line break in a string), so each line
        /// break becomes a space; null becomes empty.
        /// </summary>
        public static string MakeAvevaCompatible(this string text) => text == null ? "" : Regex.Replace(text, @"\r\n|\r|\n", " ");
    }
}
