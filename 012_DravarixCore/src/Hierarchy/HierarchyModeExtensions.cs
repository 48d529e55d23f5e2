/*
 * Maps support and attachment modes to the element type names used in the model database. Each
 * switch covers only the modes listed. Any other enum value, such as one cast from an arbitrary
 * integer, throws ArgumentOutOfRangeException rather than returning a default, so a new mode needs
 * a case here.
 */
using System;

namespace Dravarix.Core.Hierarchy
{
    public static class HierarchyModeExtensions
    {
        public static string GetElementTypeName(this SupportMode mode)
        {
            switch (mode)
            {
                case SupportMode.Suppo:
                    return "SUPPO";
                case SupportMode.Structure:
                    return "STRU";
                case SupportMode.Framework:
                    return "FRMW";
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        public static string GetElementTypeName(this AttaMode mode)
        {
            switch (mode)
            {
                case AttaMode.Atta:
                    return "ATTA";
                case AttaMode.Anci:
                    return "ANCI";
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }
    }
}
