using Dravarix.Habitus.Model.Util;
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Dravarix.Habitus.Model.Util
{
    /// <summary>
    /// Utility mehthods for working with SparseArray instances.
    /// </summary>
    public static class SparseArrays
    {
        /// <summary>
        /// Returns a string representation of this array that interprets it as extending from MinIndex to MaxIndex.
        /// It can be recreated using <see cref="FromDenseString(SparseArray{double}, string)"/>.
        /// </summary>
        public static string ToDenseString(this SparseArray<double> array)
        {
            // Each slot is written followed by one space, and gaps are written as "_", so {1: 2.5,
            // 3: 4} with MinIndex 1 becomes "2.5 _ 4".
            var s = new StringBuilder();
            foreach (var value in array.EnumerateDense<string>(
                (x) => x.ToString(CultureInfo.InvariantCulture),
                "_"))
            {
                s.Append(value);
                s.Append(' ');
            }
            // Drops the trailing separator left by the last slot.
            return s.ToString().TrimEnd();
        }

        public static void FromDenseString(this SparseArray<double> array, string text)
        {
            // Replaces the contents entirely; MinIndex is kept, so the text is read as starting at
            // that index.
            array.Clear();
            int currentIndex = array.MinIndex - 1;
            foreach (var t in text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                currentIndex++;
                // "_", "-" and "?" all mark a gap but still use up an index; on output only "_" is
                // written.
                if (t == "_" || t == "-" || t == "?") continue;
                // Numbers use the invariant culture so "2.5" parses the same on every locale; a
                // token that is not a number throws FormatException and leaves the array partly
                // filled.
                array[currentIndex] = double.Parse(t, CultureInfo.InvariantCulture);
            }
        }
    }
}
