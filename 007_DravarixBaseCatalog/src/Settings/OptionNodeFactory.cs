/*
 * Builds the option tree in which catalogue parts, profiles, consoles and config groups each
 * become a node with a boolean setting that can be switched on or off. Every node backed by
 * elements wraps its base data in settings, and GetElementsNode writes the new node back into each
 * setting's Setting, so a part can later find the option that governs it. The profile and console
 * builders also read the ordered length details. They use them to caption a node with its maximum
 * length and, when special lengths exist, to add a separate special-length node. That node starts
 * switched off, is stored in the profile setting's SpecialSetting and can also be added to a
 * collector node.
 */
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.AssemblyKits;
using Dravarix.Base.Catalog.Profiles;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Settings
{
    public static class OptionNodeFactory
    {
        /// <summary>
        /// A plain node whose setting id is the given id and whose content is only a caption;
        /// needsAllParents and the default are passed through unchanged.
        /// </summary>
        public static IOptionNode GetCaptionNode(string id, IDravarixSettingContainer container, string caption, bool needsAllParents = false, bool defaultValue = true) =>
            new OptionNode(new BooleanDravarixSetting(id, container, defaultValue), new CaptionOptionContent(caption), needsAllParents);

        /// <summary>
        /// Null elements are dropped first, so callers may pass OfOrNull results for optional
        /// plates. The node's id comes from the first remaining element that has a Name, and the
        /// call throws ArgumentException when none has one.
        /// </summary>
        internal static IOptionNode GetElementsNode(string caption, IDravarixSettingContainer container, bool needsAllParents, bool defaultValue, params IBaseDataSetting[] elements)
        {
            IBaseDataSetting[] validElements = elements.Where(e => e is not null).ToArray();

            IOptionContent content = new ElementsOptionContent(GetCaptionIfNotSet(caption, validElements), validElements);

            IOptionNode node = new OptionNode(new BooleanDravarixSetting(GetSettingDravarixId(validElements), container, defaultValue),
                                              content,
                                              needsAllParents);

            // Back-reference from each element to its node; without it the element settings would
            // not know which option they belong to.
            foreach(IBaseDataSetting element in validElements)
            { element.Setting = node; }

            return node;
        }

        /// <summary>
        /// An explicit caption wins, even an empty one. Otherwise the first element whose first
        /// ordered detail has an English description supplies "description – item number", e.g. a
        /// description Bracket with item number 12 gives "Bracket – 12".
        /// </summary>
        private static string GetCaptionIfNotSet(string caption, IBaseDataSetting[] settings)
        {
            if (caption is not null) { return caption; }

            foreach (IBaseDataSetting setting in settings)
            {
                IBaseDataDetails details = setting.OrderedDetails.FirstOrDefault();

                string willBeThisAtTheEndIfNoDescriptionCanBeFound = details?.Descriptions[DravarixLanguage.English];
                if (willBeThisAtTheEndIfNoDescriptionCanBeFound != null)
                { return $"{willBeThisAtTheEndIfNoDescriptionCanBeFound} – {details.ItemNumber}"; }
            }

            // Reached for an empty element list, or when no element's first detail has an English
            // description.
            return "Unnamed Item";
        }
        /// <summary>
        /// Elements are searched in the order given, so their order decides which id the node gets;
        /// a list with no named element fails here before any node is created.
        /// </summary>
        private static string GetSettingDravarixId(params IBaseDataSetting[] elements)
            => elements.FirstOrDefault(e => e.Name != null)?.Name
            ?? throw new System.ArgumentException("Elements do not exists or do not have an dravarixId", nameof(elements));

        /// <summary>
        /// Only spaces are removed, e.g. "Heavy Duty" becomes "HeavyDuty"; every other character
        /// stays in the id.
        /// </summary>
        private static string AdjustId(string id)
            => id.Replace(" ", "");

        /// <summary>
        /// One string serves as both the id and the caption suffix: under a parent captioned
        /// "Brackets", "Heavy Duty" gives id "HeavyDuty" and caption "Brackets – Heavy Duty", and
        /// this child does not need all parents.
        /// </summary>
        public static IOptionNode AddChild(this IOptionNode node, string idCaption)
            => node.AddChild(AdjustId(idCaption), $"{node.Content.Caption} – {idCaption}", needsAllParents: false);

        /// <summary>
        /// The child's setting is created in the parent's container.
        /// </summary>
        public static IOptionNode AddChild(this IOptionNode node, string id, string caption, bool needsAllParents = false, bool defaultValue = true)
            => node.AddChild(GetCaptionNode(id, node.Container, caption, needsAllParents, defaultValue));

        /// <summary>
        /// A single base data becomes its own element node, captioned from its details; here
        /// needsAllParents defaults to true, unlike the caption overloads.
        /// </summary>
        public static IOptionNode AddChild(this IOptionNode node, IBaseData baseData, bool defaultValue = true, bool needsAllParents = true)
            => node.AddChild(GetElementsNode(null, node.Container, needsAllParents, defaultValue, BaseDataSetting.Of(baseData)));

        /// <summary>
        /// All base datas share one node, so switching it toggles every one of them; the caption
        /// comes from the first element with an English description.
        /// </summary>
        public static IOptionNode AddChild(this IOptionNode node, params IBaseData[] baseDatas)
        {
            IBaseDataSetting[] elements = baseDatas.Select(baseData => BaseDataSetting.Of(baseData)).ToArray();

            return node.AddChild(GetElementsNode(null, node.Container, true, true, elements));
        }
        /// <summary>
        /// Same grouping as the overload above, but with the caption given explicitly.
        /// </summary>
        public static IOptionNode AddChild(this IOptionNode node, string caption, params IBaseData[] baseDatas)
        {
            IBaseDataSetting[] elements = baseDatas.Select(baseData => BaseDataSetting.Of(baseData)).ToArray();

            return node.AddChild(GetElementsNode(caption, node.Container, true, true, elements));
        }
        /// <summary>
        /// The group node takes the group's ConfigId, caption and family picture and always needs
        /// all parents; it is stored back on the group so the group can reach its own option.
        /// </summary>
        public static IOptionNode AddChild(this IOptionNode node, IConfigGroup group, bool defaultValue = true)
        {
            IOptionNode groupNode = node.AddChild(new OptionNode(new BooleanDravarixSetting(group.ConfigId, node.Container, defaultValue),
                                                                 new CaptionOptionContent(group.ConfigCaption, group.Family.GetPic),
                                                                 true));
            group.OptionNode = groupNode;

            return groupNode;
        }
        /// <summary>
        /// Builds the group node first, then one child per linkage captioned "brick caption – rod
        /// size", each backed by that linkage's brick data.
        /// </summary>
        public static IOptionNode AddChild(this IOptionNode node, LinkageGroup group, bool defaultValue = true)
        {
            IOptionNode groupNode = node.AddChild((IConfigGroup)group, defaultValue);

            foreach (Linkage linkage in group.Linkages)
            {
                groupNode.AddChild($"{linkage.Brick.Data.Caption} – {linkage.RodSize}", linkage.Brick.Data);
            }

            return groupNode;
        }

        /// <summary>
        /// Builds an unattached root node captioned with systemRootCaption instead of a length
        /// caption; any special-length node is hung beneath this root itself.
        /// </summary>
        public static IOptionNode AddRootProfileDataNode(IDravarixSettingContainer container, IOptionNode specialLengthCollectorNode, IProfileData profileData, string systemRootCaption, bool defaultValue = true)
            => AddProfileDataNode(container, specialLengthCollectorNode, profileData, isSystemRoot: true, systemRootCaption: systemRootCaption, defaultValue: defaultValue);

        /// <summary>
        /// With a null node the container is passed as null and no base node is given, so the new
        /// node is not attached to any parent.
        /// </summary>
        public static IOptionNode AddProfileDataNode(this IOptionNode node, IProfileData profileData, IBaseData plateDataA = null, IBaseData plateDataB = null, bool defaultValue = true)
            => AddProfileDataNode(node?.Container, null, profileData, plateDataA, plateDataB, defaultValue: defaultValue, baseNode: node);

        /// <summary>
        /// Same as the overload above, plus a collector node that also receives any special-length
        /// node.
        /// </summary>
        public static IOptionNode AddProfileDataNode(this IOptionNode node, IOptionNode specialLengthCollectorNode, IProfileData profileData, IBaseData plateDataA = null, IBaseData plateDataB = null, bool defaultValue = true)
            => AddProfileDataNode(node.Container, specialLengthCollectorNode, profileData, plateDataA, plateDataB, defaultValue: defaultValue, baseNode: node);

        /// <summary>
        /// Builds one console node from the master and sub profiles and their optional plates, in
        /// the order master plate, master profile, sub profile, sub plate. Only the master's length
        /// details set the caption and the special-length option. The special-length node is added
        /// under node, beside the console node, not beneath it.
        /// </summary>
        public static IOptionNode AddMultisideConsoleDataNode(this IOptionNode node, IOptionNode specialLengthCollectorNode,
                                                              IProfileData profileDataMaster, IBaseData plateDataMaster,
                                                              IProfileData profileDataSub, IBaseData plateDataSub, bool defaultValue = true)
        {
            IBaseDataSetting profileSettingMaster = BaseDataSetting.Of(profileDataMaster);
            var settings = new IBaseDataSetting[] { BaseDataSetting.OfOrNull(plateDataMaster),
                                                    profileSettingMaster,
                                                    BaseDataSetting.Of(profileDataSub),
                                                    BaseDataSetting.OfOrNull(plateDataSub) };
            // The length is fixed only when the master has exactly one detail and that detail is
            // fixed; a fixed length gets no "up to" suffix.
            bool hasFixedLength = profileSettingMaster.OrderedDetails.Length == 1 && profileSettingMaster.OrderedDetails.First().IsFixedLength;
            // At least one non-special detail is required, since Last throws otherwise; the last
            // one supplies the maximum shown in the caption, e.g. "Console up to 600mm".
            IBaseDataDetails maxDetails = profileSettingMaster.OrderedDetails.Last(detail => !detail.IsSpecialLength);
            IBaseDataDetails specialDetails = profileSettingMaster.OrderedDetails.LastOrDefault(detail => detail.IsSpecialLength);

            string caption = GetNeutralCaption(profileDataMaster);
            IOptionNode consoleNode = GetElementsNode(hasFixedLength ? caption : $"{caption} up to {maxDetails.Length}mm", node.Container,
                                                      needsAllParents: true, defaultValue: defaultValue, elements: settings);
            node.AddChild(consoleNode);

            if (specialDetails != null)
            {
                string text = $"{caption} with special length over {maxDetails.Length}mm up to {specialDetails.Length}mm";
                IOptionNode specialNode = node.AddChild($"{consoleNode.Container.Id}×Special", text, needsAllParents: true, defaultValue: false);
                profileSettingMaster.SpecialSetting = specialNode;
                specialLengthCollectorNode?.AddChild(specialNode);
            }

            return consoleNode;
        }

        /// <summary>
        /// Shared builder for all the profile overloads. With a base node, the new node becomes its
        /// child and any special-length node becomes the new node's sibling. Without one, the new
        /// node is its own base, so the special-length node becomes its child. Plates A and B
        /// bracket the profile in the element order, so a given plate A's Name becomes the node id.
        /// </summary>
        private static IOptionNode AddProfileDataNode(IDravarixSettingContainer container, IOptionNode specialLengthCollectorNode,
                                                      IProfileData profileData, IBaseData plateDataA = null, IBaseData plateDataB = null,
                                                      bool isSystemRoot = false, string systemRootCaption = "", bool defaultValue = true, IOptionNode baseNode = null)
        {
            IBaseDataSetting profileSetting = BaseDataSetting.Of(profileData);
            var settings = new IBaseDataSetting[] { BaseDataSetting.OfOrNull(plateDataA), profileSetting, BaseDataSetting.OfOrNull(plateDataB) };
            bool hasFixedLength = profileSetting.OrderedDetails.Length == 1 && profileSetting.OrderedDetails.First().IsFixedLength;
            IBaseDataDetails maxDetails = profileSetting.OrderedDetails.Last(detail => !detail.IsSpecialLength);
            IBaseDataDetails specialDetails = profileSetting.OrderedDetails.LastOrDefault(detail => detail.IsSpecialLength);

            // System roots never get the "up to" suffix, whatever their length details say.
            string caption = isSystemRoot ? systemRootCaption : GetNeutralCaption(profileData);
            IOptionNode node = GetElementsNode(isSystemRoot || hasFixedLength ? caption : $"{caption} up to {maxDetails.Length}mm",
                                               container, needsAllParents: true, defaultValue: defaultValue, elements: settings);
            if (baseNode != null) { baseNode.AddChild(node); }
            else { baseNode = node; }

            // Example: details of 300 and 600 plus a special 1200 give "X up to 600mm" and a
            // special node "X with special length over 600mm up to 1200mm" that starts switched
            // off.
            if (specialDetails != null)
            {
                string text = $"{caption} with special length over {maxDetails.Length}mm up to {specialDetails.Length}mm";
                // The special node's id is the profile node's container Id followed by "×Special".
                IOptionNode specialNode = baseNode.AddChild($"{node.Container.Id}×Special", text, needsAllParents: true, defaultValue: false);
                // Links the profile setting to its special option, which
                // LazyProfileLengthRequirement reads to decide whether special lengths count
                // toward the maximum.
                profileSetting.SpecialSetting = specialNode;
                specialLengthCollectorNode?.AddChild(specialNode);
            }

            return node;
        }

        /// <summary>
        /// Falls back to the DravarixId when the profile has no part description or the first one has
        /// no English text.
        /// </summary>
        private static string GetNeutralCaption(IProfileData profileData)
            => ((IBaseData)profileData).PartDescriptions.FirstOrDefault()?.GetDescriptionText(DravarixLanguage.English) ?? ((IBaseData)profileData).DravarixId;

        /// <summary>
        /// Each data gets its own node under node, with its default taken from getDefault, or true
        /// when none is given; these nodes need all parents.
        /// </summary>
        public static void AddAsSingleNodes(this IOptionNode node, IEnumerable<IBaseData> datas, System.Func<IBaseData, bool> getDefault = null)
        {
            getDefault ??= _ => true;
            foreach (IBaseData data in datas) { node.AddChild(data, getDefault(data)); }
        }
    }
}
