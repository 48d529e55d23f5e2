/*
 * Reads a structural section's depth, width and flange thickness from its RPRO properties, trying
 * property names in order and returning the first one that reads without a PdmsException. Sections
 * whose SPRE starts with "/CISC-SPEC/WT" swap the depth and width name lists.
 */
using System;
using Aveva.Core.Database;
using Aveva.Core.Utilities.Messaging;

namespace Dravarix.Core.Elements.Helper
{
    internal static class StructuralSectionHelper
    {
        internal static double GetDepthFor(DbElement section)
        {
            // For such a section, depth comes from WIDT, or from WIDA if WIDT cannot be read.
            if (IsCanadianSteel(section))
            {
                return TryGetPropertyValue(section, "WIDT", "WIDA");
            }

            return TryGetPropertyValue(section, "DEPT", "ODEP", "DPTH");
        }

        internal static double GetWidthFor(DbElement section)
        {
            if (IsCanadianSteel(section))
            {
                return TryGetPropertyValue(section, "DEPT", "ODEP", "DPTH");
            }

            return TryGetPropertyValue(section, "WIDT", "WIDA");
        }

        internal static double GetFlangeThicknessFor(DbElement section)
        {
            return TryGetPropertyValue(section, "FLG", "FTHK", "FTKA");
        }

        /// <summary>
        /// Returns 0 when no listed name can be read, so a 0 result may also mean the property is
        /// absent.
        /// </summary>
        private static double TryGetPropertyValue(DbElement section, params string[] properties)
        {
            foreach (var property in properties)
            {
                // A new qualifier is built for each name so that each read asks for only that one
                // property.
                var qualifier = new DbQualifier();
                qualifier.Add(property);

                try
                {
                    return section.GetDouble(DbAttributeInstance.RPRO, qualifier);
                }
                catch (PdmsException)
                {
                    continue;
                }
            }

            return 0d;
        }

        private static bool IsCanadianSteel(DbElement section)
        {
            // Null or invalid sections do not match, so they use the default depth and width
            // lists.
            if (section == null || !section.IsValid)
            {
                return false;
            }

            var spec = section.GetAsString(DbAttributeInstance.SPRE);
            return spec.StartsWith("/CISC-SPEC/WT", StringComparison.Ordinal);
        }
    }
}
