/*
 * Writes a report of all assembly clamp groups ordered by config id, each followed by its ordered
 * clamps, one text line per group or clamp. The lines come lazily from an iterator passed to
 * DravarixReport.Create inside a lambda.
 */
using Dravarix.Base.Catalog.Pipework.AssemblyKits;
using Dravarix.Base.Utils;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Pipework
{
    public static class PipeClampLogger
    {
        public static void LogAll(string filename, IEnumerable<AssemblyClampGroup> clampGroups) =>
            DravarixReport.Create(filename, () => GetLogLines(clampGroups));

        private static IEnumerable<string> GetLogLines(IEnumerable<AssemblyClampGroup> clampGroups)
        {
            clampGroups = clampGroups.OrderBy(group => group.ConfigId);
            foreach (var clampGroup in clampGroups)
            {
                yield return GetLogLine(clampGroup);
                foreach (var clamp in clampGroup.OrderedClamps)
                {
                    yield return GetLogLine(clamp);
                }
            }
        }

        private static string GetLogLine(AssemblyClampGroup clampGroup) => $"{clampGroup.ConfigId}:";

        private static string GetLogLine(PipeClamp clamp)
        {
            var supportedRodSizesCollection = string.Join(", ",
                clamp.SupportedRodSizes.Select(rs => $"{rs.RodSize.Caption} ({rs.BaseHeight})").ToArray());
            // Each clamp line is indented four spaces under its group's "ConfigId:" header. It
            // lists the catalog widths, default width, bore and each supported rod size with its
            // base height.
            return $"    {clamp.DravarixId}: Min {clamp.CatalogMinClampWidth}, Max {clamp.CatalogMaxClampWidth}, Def {clamp.DefaultClampWidth}, Bore '{clamp.BoreOrNull}', supported Rod sizes [{supportedRodSizesCollection}]";
        }
    }
}
