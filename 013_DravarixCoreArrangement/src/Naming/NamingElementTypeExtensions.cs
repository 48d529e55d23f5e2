/*
 * Produces the display caption of a naming element type, inserting the element type names from the
 * current hierarchy configuration. For example, MainAtta becomes "Main " plus the atta type name
 * plus " (i.e. pipe shoe)". The configuration is read on every call.
 */
using Dravarix.Core.Hierarchy;

namespace Dravarix.Core.Arrangement.Naming
{
    internal static class NamingElementTypeExtensions
    {
        internal static string GetCaption(this NamingElementType type)
        {
            switch (type)
            {
                case NamingElementType.Support:
                    return "Support (" + HierarchyConfigs.Current.SupportMode.GetElementTypeName() + ")";
                case NamingElementType.MainAtta:
                    return "Main " + HierarchyConfigs.Current.AttaMode.GetElementTypeName() + " (i.e. pipe shoe)";
                case NamingElementType.SubAtta:
                    return "Help " + HierarchyConfigs.Current.AttaMode.GetElementTypeName() + " (i.e. steel clamp)";
                // Any enum value without a case gets a fixed caption instead of an exception.
                default:
                    return "Unknown Element Type";
            }
        }
    }
}
