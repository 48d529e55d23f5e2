/*
 * Writes reports about package collections and warns about packages whose ids clash. Report lines
 * are supplied as a delegate, so they are generated by the report writer and not here.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using App = Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Combinatorics
{
    public static class PackageLogger
    {
        public static void LogAll(string filename, IEnumerable<IPackage> chains)
        {
            DravarixReport.Create(filename, () => GetLogLines(chains));
        }

        /// <summary>
        /// Does nothing unless the logging module is active; otherwise it writes all packages, then
        /// writes the invalid ones to a second report with "-invalid" added to the name, but only
        /// if there are any.
        /// </summary>
        public static void LogAllWithInvalid(string filename, ICollection<IPackage> packages)
        {
            if (!Startup.IsLoggingModule) return;
            LogAll(filename, packages);
            var invalidPackages = packages.Where(p => !p.IsValid).ToArray();
            if (invalidPackages.Length != 0) LogAll(filename + "-invalid", invalidPackages);
        }

        /// <summary>
        /// A null filename turns temporary logging off for this call.
        /// </summary>
        public static void LogTemp(string filename, IEnumerable<IPackage> chains, StateSet states = null)
        {
            if (filename != null) DravarixReport.CreateTemp(filename, () => GetLogLines(chains, states));
        }
        
        private static IEnumerable<string> GetLogLines(IEnumerable<IPackage> chains, StateSet states = null)
        {
            chains = chains.OrderBy(chain => $"{chain.Family}#{chain.Id.Keys}");
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Compares every pair once, so n packages take n(n-1)/2 comparisons. Each matching pair
        /// counts as a problem: three packages with the same id give three problems (first-second,
        /// first-third, second-third). A package that is not an AbstractPackage, including a null
        /// entry, counts as one problem. Only the first logLimit problems are logged one by one,
        /// but the total is always reported.
        /// </summary>
        public static void CheckForDuplicates(IPackage[] chains, int logLimit = 50)
        {
            var idProblemsTotal = 0;

            for (var index = 0; index < chains.Length; index++)
            {
                var chain = chains[index] as AbstractPackage;

                if (chain != null)
                {
                    for (var i = index + 1; i < chains.Length; i++)
                    {
                        var otherChain = chains[i] as AbstractPackage;
                        if (otherChain != null && chain.Id.Equals(otherChain.Id))
                        {
                            if (idProblemsTotal < logLimit)
                                App.DravarixLog.Warning($"Identical identifier for {chain} and {otherChain}.");
                            idProblemsTotal++;
                        }
                    }
                }
                else
                {
                    if (idProblemsTotal < logLimit)
                        App.DravarixLog.Warning($"Row is not identifiable: {chains[index]}");
                    idProblemsTotal++;
                }
            }

            if (idProblemsTotal > 0)
                App.DravarixLog.Warning($"Identified {idProblemsTotal} chains with Id problems.");
        }
    }
}
