/*
 * Keeps one static set of coordinators shared across a construction run. ResetAll replaces them
 * with fresh, empty instances and clears FullInvertZ, and ExecuteAll runs each of them in turn.
 * ResetAll must run before ExecuteAll, because All is assigned only there.
 */
using System.Diagnostics.CodeAnalysis;

namespace Dravarix.Dralavik.Constructor.Coordination
{
    internal class Coordinators
    {
        [SuppressMessage("CodeQuality", "IDE0052:Ungelesene private Member entfernen", Justification = "<Ausstehend>")]
        private static ICooordinator[] All { get; set; }
        internal static NutCoordinator Nuts { get; set; }
        internal static Extension20Coordinator Ext20 { get; set; }
        internal static Extension27Coordinator Ext27 { get; set; }
        internal static Extension33Coordinator Ext33 { get; set; }
        internal static bool FullInvertZ { get; set; }

        internal static void ResetAll()
        {
            Nuts = new NutCoordinator();
            Ext20 = new Extension20Coordinator();
            Ext27 = new Extension27Coordinator();
            Ext33 = new Extension33Coordinator();
            FullInvertZ = false;
            // The array order sets the run order: Nuts first, then the 20, 27 and 33 extension
            // coordinators.
            All = new ICooordinator[] { Nuts, Ext20, Ext27, Ext33 };
        }

        internal static void ExecuteAll()
        {
            foreach (var cord in All)
            {
                cord.Execute();
            }
        }
    }
}
