/*
 * Keeps a process-wide, append-only list of entries, each linking a non-console data entry to its
 * console steelwork data and that data's profile.
 */
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Infrastructure;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class ConsoleReplacement
    {
        static IList<ConsoleReplacement> Replacements { get; } = new List<ConsoleReplacement>();
        public static IEnumerable<ConsoleReplacement> All => Replacements.AsEnumerable();

        public ConsoleReplacement (IBaseData nonConsoleData, ConsoleSteelworkData consoleData)
        {
            NonConsoleData = nonConsoleData;
            ConsoleData = consoleData;
            ProfileData = consoleData.ProfileData;
        }

        public IBaseData NonConsoleData { get; }
        public IBaseData ConsoleData { get; }
        public Profiles.IProfileData ProfileData { get; }

        /// <summary>
        /// Duplicates are not checked, so registering the same pair twice lists it twice. A null
        /// consoleData fails in the constructor when its ProfileData is read.
        /// </summary>
        public static void RegisterReplacement (IBaseData nonConsoleData, ConsoleSteelworkData consoleData) => Replacements.Add (new ConsoleReplacement (nonConsoleData, consoleData));
    }
}
