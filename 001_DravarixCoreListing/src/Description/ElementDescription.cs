/*
 * Builds one combined description for an element from its part descriptions. Each static factory
 * chooses how a part becomes an IDescription, either as a plain Description or as a
 * LengthBasedDescription fed by a length provider. Each factory then passes the parts through
 * GetDescriptions, which applies the optional part mapping and the config's type filter. The
 * protected constructor then merges the surviving details into joined text, item number and full
 * text strings. The static ResolveMappedParts switch is shared by every factory call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Listing.Description
{
    public class ElementDescription : IElementDescription
    {
        /// <summary>
        /// Process-wide switch read by GetDescriptions on every call. When true, a part with an
        /// entry in PartDataMappings for its DravarixId is described through the mapped part
        /// instead of itself.
        /// </summary>
        public static bool ResolveMappedParts { get; set; }

        public ICollection<IDescription> DetailedDescriptions { get; } = new List<IDescription>();

        /// <summary>
        /// All combined strings are computed once here and exposed through get-only properties.
        /// </summary>
        protected ElementDescription(ICollection<IDescription> detailedDescriptions)
        {
            DetailedDescriptions = detailedDescriptions;

            // Text and ItemNumber join every detail in input order with ", ", including empty
            // values, so an empty detail still leaves its separator.
            Text = string.Join(", ", DetailedDescriptions.Select(description => description.Text).ToArray());
            ItemNumber = string.Join(", ", DetailedDescriptions.Select(description => description.ItemNumber).ToArray());

            // FullText instead groups equal texts at the position of their first occurrence and
            // prefixes a count. For example, details A, B, A give "2 × A, B".
            var parts = new List<string>();
            var usedFullTexts = new HashSet<string>();
            foreach (var description in DetailedDescriptions)
            {
                var fullText = description.FullText;
                // Null or empty full texts are dropped entirely and are never counted.
                if (string.IsNullOrEmpty(fullText)) continue;
                if (usedFullTexts.Contains(fullText)) continue;

                usedFullTexts.Add(fullText);
                // The count runs over the whole collection for each distinct text, so the result
                // does not depend on which duplicate is reached first.
                var occurences = detailedDescriptions.Count(d => d.FullText == fullText);
                if (occurences == 1)
                {
                    parts.Add(fullText);
                }
                else
                {
                    parts.Add($"{occurences} × {fullText}");
                }
            }

            FullText = string.Join(", ", parts.ToArray());

            // Length and mass are only meaningful for a single detail. With zero or several
            // details both stay null.
            if (DetailedDescriptions.Count == 1)
            {
                var actualDescription = DetailedDescriptions.First();
                ActualLength = actualDescription.ActualLength;
                Mass = actualDescription.Mass;
            }
        }

        public string Text { get; }

        public string ItemNumber { get; }

        public double? ActualLength { get; }

        public double? Mass { get; }

        public string FullText { get; }

        /// <summary>
        /// Turns part descriptions into descriptions in input order and returns an empty list for
        /// empty input. descCreateFunc decides whether the result is plain or length-based.
        /// </summary>
        private static List<IDescription> GetDescriptions(IDescriptionConfig config, IEnumerable<IPartDescription> partDescriptions, Func<IDescriptionConfig, IPartDescription, IDescription> descCreateFunc)
        {
            var descriptions = new List<IDescription>();
            foreach (var partDescription in partDescriptions)
            {
                IDescription desc;
                if (ResolveMappedParts && PartDataMappings.ForPartDravarixId.TryGet(partDescription.DravarixId, out var mappedPart))
                {
                    desc = descCreateFunc.Invoke(config, mappedPart);
                }
                else
                {
                    desc = descCreateFunc.Invoke(config, partDescription);
                }

                // DescriptionTypes is used as a flag set. A description is kept when its Type
                // shares at least one flag with it, so a config with no flags yields no details.
                if ((desc.Type & config.DescriptionTypes) == 0) continue;

                descriptions.Add(desc);
            }

            return descriptions;
        }

        /// <summary>
        /// Plain descriptions with no length information, used for id lookups, spco elements and
        /// ordinary items.
        /// </summary>
        public static IElementDescription ForElement(IEnumerable<IPartDescription> partDescriptions, IDescriptionConfig config)
        {
            var details = GetDescriptions(config, partDescriptions, Description.Create);
            return new ElementDescription(details);
        }

        public static IElementDescription ForSection(ISectionLike section, IEnumerable<IPartDescription> partDescriptions, IDescriptionConfig config)
        {
            var pds = partDescriptions.ToList();
            // The section's true cut length, rounded, is wrapped in a SimpleLengthProvider, which
            // always reports it as orderable.
            ILengthProvider lengthProvider = new SimpleLengthProvider(section.FastTrueCutLength().ToRoundedInt());

            var details = GetDescriptions(config, pds, (c, p) => new LengthBasedDescription(c, p, lengthProvider));

            return new ElementDescription(details);
        }

        public static IElementDescription ForSection(IAddinSectionElement section, ILengthBasedItemDescription itemDescription, IDescriptionConfig descConfig)
        {
            // The length provider checks the section's cut length against the item's order
            // lengths. Its actual length then selects the part descriptions the item yields.
            var lengthProvider = LengthProvider.ForSection(section, itemDescription, descConfig.Language);

            var details = GetDescriptions(
                descConfig,
                itemDescription.GetDescriptions(lengthProvider.ActualLength.ToRoundedInt()),
                (config, partDescription) => new LengthBasedDescription(config, partDescription, lengthProvider));

            return new ElementDescription(details);
        }

        /// <summary>
        /// Each part is handled on its own, and the results are concatenated in part order. A part
        /// registered as a length-based item is expanded using the attachment's rod length, while
        /// any other part is described plainly.
        /// </summary>
        public static IElementDescription ForPipeAtta(IPipeAttaLike atta, IEnumerable<IPartDescription> partDescriptions, IDescriptionConfig config)
        {
            var descriptions = new List<IDescription>();
            foreach (var partDescription in partDescriptions)
            {
                if (LengthBasedItemDataRegistry.ViaDravarixId.TryGet(partDescription.DravarixId, out var lengthBasedItemDescription))
                {
                    var lengthProvider = LengthProvider.ForAtta(atta, lengthBasedItemDescription, config.Language);
                    descriptions.AddRange(GetDescriptions(
                        config,
                        lengthBasedItemDescription.GetDescriptions(lengthProvider.ActualLength.ToRoundedInt()),
                        (g, p) => new LengthBasedDescription(g, p, lengthProvider)));
                }
                else
                {
                    // The single part is wrapped so that it still goes through the same mapping
                    // and type filter as the length-based branch.
                    descriptions.AddRange(GetDescriptions(config, Enumerable.Repeat(partDescription, 1), Description.Create));
                }
            }

            return new ElementDescription(descriptions);
        }

        public static IElementDescription ForRod(ITubingLike tubing, ILengthBasedItemDescription itemDescription, IDescriptionConfig descConfig)
        {
            // Same pattern as the length-based ForSection overload, but the length comes from the
            // tubing's own length.
            var lengthProvider = LengthProvider.ForRod(tubing, itemDescription, descConfig.Language);

            var details = GetDescriptions(
                descConfig,
                itemDescription.GetDescriptions(lengthProvider.ActualLength.ToRoundedInt()),
                (config, partDescription) => new LengthBasedDescription(config, partDescription, lengthProvider));

            return new ElementDescription(details);
        }
    }
}
