/*
 * Builds the settings tree users filter the catalog with: one node per region, a child node per
 * norm and a grandchild node per profile, all in the NormProfiles container. The static
 * constructor creates only the container and its two settings. The tree is built lazily on the
 * first read of Root, after NormData's static constructor has been forced so that every region,
 * norm and profile exists. Each Add…Node helper stores its node back on the region, norm or
 * profile; those OptionNode properties stay null until Root has been read, and
 * NormData.UpdateAvailableProfiles reads them through IsAllowed.
 */
using System.Collections.Generic;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Catalog.Structure;
using Dravarix.Base.Catalog.Structure.Norms;
using Dravarix.Base.Catalog.Structure.Profiles;
using Dravarix.Base.Utils.App;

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
        public static IList<IOptionNode> Root => _root ??= CreateRoot();

        /// <summary>
        /// Null until Root is first read; ??= then keeps the built list, so later reads return the
        /// same nodes.
        /// </summary>
        private static IList<IOptionNode>? _root;

        /// <summary>
        /// The settings only: the wall profile of <see cref="NormData"/> reads <see cref="MaximumWidthOrDepth"/> while the norms load.
        /// </summary>
        static ProfileHierarchy()
        {
            NormProfiles = new DravarixSettingContainer("NormProfiles");
            UseCognitio = new BooleanDravarixSetting(nameof(UseCognitio), NormProfiles, false);
            MaximumWidthOrDepth = new DoubleDravarixSetting(nameof(MaximumWidthOrDepth), NormProfiles, 1000);
        }

        /// <summary>
        /// Built on first use, when every norm is loaded, whichever of this class and <see cref="NormData"/> came first.
        /// </summary>
        private static IList<IOptionNode> CreateRoot()
        {
            // Regions.All is filled by NormData's static constructor, so it must run before the
            // loop or the tree would have no regions.
            Startup.LoadStaticConstructors(typeof(NormData));
            var root = new List<IOptionNode>();
            foreach (var region in Regions.All)
            {
                // Region nodes are created with defaultValue true, while norm and profile nodes
                // use the factory's default.
                var regionNode = NormProfiles.AddRegionNode(region, true);
                root.Add(regionNode);
                foreach (var norm in region.Norms)
                {
                    var normNode = regionNode.AddNormNode(norm);
                    foreach (var profile in norm.Profiles)
                        normNode.AddProfileNode(profile);
                }
            }
            return root;
        }

        private static IOptionNode AddRegionNode(this IDravarixSettingContainer container, Region region, bool defaultValue)
        {
            var regionNode = OptionNodeFactory.GetCaptionNode(region.DravarixId, container, region.Caption, defaultValue: defaultValue);
            region.OptionNode = regionNode;
            return regionNode;
        }
        
        private static IOptionNode AddNormNode(this IOptionNode regionNode, Norm norm)
        {
            // The norm node is keyed by DravarixId, and its caption shows the norm caption
            // followed by its ProfileType in parentheses.
            var normNode = regionNode.AddChild(OptionNodeFactory.GetCaptionNode(norm.DravarixId, regionNode.Container, $"{norm.Caption} ({norm.ProfileType})"));
            norm.OptionNode = normNode;
            return normNode;
        } 

        private static IOptionNode AddProfileNode(this IOptionNode normNode, IProfile profile)
        {
            // A profile node uses the profile caption as both its key and its shown text.
            var profileNode = normNode.AddChild(OptionNodeFactory.GetCaptionNode(profile.Caption, normNode.Container, profile.Caption));
            profile.OptionNode = profileNode;
            return profileNode;
        }
    }
}
