using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Arrangement.Combinatorics
{
    /// <summary>
    /// Logs pipe supports and their properties to a file.
    /// </summary>
    public static class PackageLogger
    {
        /// <summary>
        /// Logs all <paramref name="chains"/> to a file.
        /// </summary>
        /// <param name="filename">File name of the log file.</param>
        /// <param name="chains">Packages to log.</param>
        public static void LogAll(string filename, IEnumerable<IPackage> chains)
        {
            // The line source is passed as a delegate, so the lines are only built when the report
            // asks for them.
            DravarixReport.Create(filename, () => GetLogLines(chains));
        }

        ///<summary>
        /// Logs all <paramref name="chains"/> to a temporary file.
        ///</summary>
        /// <remarks>
        /// If filename is <c>null</c> this method does not log.
        /// </remarks>
        /// <param name="filename">Temporary file name, no other directories allowed in name.</param>
        /// <param name="chains">Chains to log.</param>
        /// <param name="states">Optional filter states</param>
        public static void LogTemp(string filename, IEnumerable<IPackage> chains, StateSet states = null)
        {
            if (filename == null) return;
            // The optional states are handed through to the line builder, which receives them
            // together with the chains.
            DravarixReport.CreateTemp(filename, () => GetLogLines(chains, states));
        }

        /// <summary>
        /// Gets the log lines for all <paramref name="chains"/>.
        /// </summary>
        /// <param name="chains">Chains to log.</param>
        /// <param name="states">Optional filter states</param>
        /// <returns>Lines to log.</returns>
        private static IEnumerable<string> GetLogLines(IEnumerable<IPackage> chains, StateSet states = null)
        {
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Produces a warning for duplicate Ids in <paramref name="chains"/>.
        /// </summary>
        /// <param name="chains">Packages to check.</param>
        /// <param name="logLimit">Allowed  number of messages. Used to avoid repeating warnings in the log.</param>
        public static void CheckForDuplicates(IPackage[] chains, int logLimit = 50)
        {
            // Counts duplicate pairs and unidentifiable rows together, so one package that matches
            // three others adds three to the count.
            int duplicates = 0;
            // This is a pairwise scan of O(n²). Each unordered pair is compared once because the
            // inner loop starts after the outer index.
            for (int oneOf = 0; oneOf < chains.Length; oneOf++)
            {
                AbstractPackage one = chains[oneOf] as AbstractPackage;
                if (one != null)
                {
                    for (int otherOf = oneOf + 1; otherOf < chains.Length; otherOf++)
                    {
                        AbstractPackage other = chains[otherOf] as AbstractPackage;
                        if (other != null && one.Id.Equals(other.Id))
                        {
                            // Warnings stop after logLimit, but counting goes on so that the
                            // summary below still reports the full total.
                            if (duplicates < logLimit)
                                DravarixLog.Warning(string.Format("Identical identifier for {0} and {1}.", one, other));
                            duplicates++;
                        }
                    }
                }
                else
                {
                    // A package that is not an AbstractPackage has no Id to compare, so it counts
                    // as a problem and is not compared with the others.
                    if (duplicates < logLimit)
                        DravarixLog.Warning(string.Format("Row is not identifiable: {0}", chains[oneOf]));
                    duplicates++;
                }
            }
            // The summary is written only when at least one problem was found, and it gives the
            // count even when single warnings were cut off by the limit.
            if (duplicates > 0) DravarixLog.Warning(string.Format("Identified {0} chains with Id problems.", duplicates));
        }
    }
}
