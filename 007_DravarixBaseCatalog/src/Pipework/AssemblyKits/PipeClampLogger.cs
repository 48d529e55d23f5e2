/*
 * Writes a plain-text report of clamp groups: one line per group with its config id, then one
 * indented line per clamp in the group's width order.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework.AssemblyKits
{
    public static class PipeClampLogger
    {
        public static void LogAll(string filename, IEnumerable<PipeClampGroup> clampGroups)
        {
            // The lines are passed as a delegate over a lazy iterator, so no line is built here.
            DravarixReport.Create(filename, () => GetLogLines(clampGroups));
        }

        private static IEnumerable<string> GetLogLines(IEnumerable<PipeClampGroup> clampGroups)
        {
            foreach (var clampGroup in clampGroups)
            {
                yield return GetLogLine(clampGroup);

                foreach (var clamp in clampGroup.OrderedClamps)
                {
                    yield return GetLogLine(clamp);
                }
            }
        }

        private static string GetLogLine(PipeClampGroup clampGroup)
        {
            return $"{clampGroup.ConfigId}:";
        }

        private static string GetLogLine(PipeClamp clamp)
        {
            // Each rod size is shown as caption and centerline distance, so two sizes read like "A
            // (40), B (60)".
            string rodSizes = string.Join(", ", clamp.SupportedRodSizes.Select(rs => $"{rs.RodSize.Caption} ({rs.CenterlineDistance})").ToArray());
            
            return $"    {clamp.DravarixId}: Min {clamp.MinimumClampWidth}, Max {clamp.MaximumClampWidth}, Def {clamp.DefaultClampWidth}, Bore '{clamp.BoreOrNull}', supported Rod sizes [{rodSizes}]";
        }
    }
}
