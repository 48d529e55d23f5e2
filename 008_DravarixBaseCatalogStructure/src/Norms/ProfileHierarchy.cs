using System.Collections.Generic;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Catalog.Structure;
using Dravarix.Base.Catalog.Structure.Norms;
using Dravarix.Base.Catalog.Structure.Profiles;

namespace Dravarix.Base.Catalog.Structure.Norms
{
    /// <summary>
    /// Store <code>OptionNode</code>s. Hold the setting container.
    /// </summary>
    public static class ProfileHierarchy
    {
        private static readonly IDravarixSettingContainer NormProfiles;
        public static readonly BooleanDravarixSetting UseCognitio;
        public static readonly DoubleDravarixSetting MaximumWidthOrDepth;

        /// <summary>
        /// Create all options corresponding to the norm regions and profiles.
        /// </summary>
        public static IList<IOptionNode> Root { get; }

        private static IOptionNode AddRegionNode(this IDravarixSettingContainer container, Region region, bool defaultValue)
        {
            var regionNode = OptionNodeFactory.GetCaptionNode(region.DravarixId, container, region.Caption, defaultValue: defaultValue);
            region.OptionNode = regionNode;
            return regionNode;
        }
        
        private static IOptionNode AddNormNode(this IOptionNode regionNode, Norm norm)
        {
            var normNode = regionNode.AddChild(OptionNodeFactory.GetCaptionNode(norm.DravarixId, regionNode.Container, $"{norm.Caption} ({norm.ProfileType})", combobox: true));
            norm.OptionNode = normNode;
            return normNode;
        } 

        private static IOptionNode AddProfileNode(this IOptionNode normNode, IProfile profile)
        {
            var profileNode = normNode.AddChild(OptionNodeFactory.GetCaptionNode(profile.Caption, normNode.Container, profile.Caption));
            profile.OptionNode = profileNode;
            return profileNode;
        }
    }
}
