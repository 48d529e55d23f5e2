/*
 * Turns an element's cached detail text into localized listing text, item number, length and mass.
 * GetDescriptor picks a descriptor from the config and the element kind, and GetFullContentFor
 * wraps it in a Description to produce the finished string. Descriptor fills in the {Length}
 * placeholder through an overridable LengthLabel and derives mass from two weight factors. The rod
 * and section subclasses capture a measured length when they are constructed.
 */
using System;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Listing.Cache;
using Dravarix.Core.Listing.Tabulation;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Listing.Description
{
    public class DescriptionProvider
    {
        public static DescriptionProvider Current { get; set; } = new DescriptionProvider();

        public string GetFullContentFor(IElement element, Language language, ItemNumberMode itemNumberMode = ItemNumberMode.Original)
        {
            var config = new DescriptionConfig(language, itemNumberMode);
            return GetDescription(element, config).GetFullContent();
        }

        public IDescription GetDescription(IElement element, IDescriptionConfig config)
        {
            return new Description(GetDescriptor(element, config), config);
        }

        public virtual IDescriptor GetDescriptor(IElement element, IDescriptionConfig config)
        {
            // The empty descriptor, with every property null, is returned only when both language
            // and item-number mode are None; either one alone still goes on to the cache lookup.
            if (config.Language == Language.None && config.ItemNumberMode == ItemNumberMode.None)
                return new EmptyDescriptor(config.Language);
            var cached = DetailTextCache.GetOrNull(element);
            if (cached == null)
            {
                return new InvalidElementDescriptor(config.Language);
            }
            // Tubing is tested before sections, so an element that is both gets a RodDescriptor;
            // other elements with cached text get the plain Descriptor, whose length is null.
            if (element is ITubing pipeRun) 
                return new RodDescriptor(pipeRun, cached, config.Language);
            if (element is ISectionLike section)
                return new SectionDescriptor(section, cached, config.Language);
            return new Descriptor(cached, config.Language);
        }
    }

    class Descriptor : IDescriptor
    {
        protected Language Language { get; }
        protected CachedDetailText Details { get; }
        public Descriptor(CachedDetailText details, Language language)
        {
            Language = language;
            this.Details = details;
        }

        public string Text
        {
            get
            {
                // Only the literal {Length} token is replaced, by the subclass's LengthLabel; in
                // the base class that label is the localized invalid-length text.
                var detailtext = Details.Contents[Language];
                if (detailtext.Contains("{Length}"))
                {
                    detailtext = detailtext.Replace("{Length}", LengthLabel);
                }
                return detailtext;
            }
        }

        public virtual string ItemNumber
        {
            get
            {
                var itemNumber = Details.ItemNumber;
                // Placeholder item numbers are compared with their English resource text, and a
                // match is returned in the descriptor's language; any other item number passes
                // through unchanged.
                if (itemNumber.Equals(ResourceProvider.BaseResource.Get(Language.En, "DESCRIPTION VARIABLE ITEM NUMBER")))
                {
                    return ResourceProvider.BaseResource.Get(Language, "DESCRIPTION VARIABLE ITEM NUMBER");
                }
                if (itemNumber.Equals(ResourceProvider.BaseResource.Get(Language.En, "DESCRIPTION INVALID ITEM NUMBER")))
                {
                    return ResourceProvider.BaseResource.Get(Language, "DESCRIPTION INVALID ITEM NUMBER");
                }
                return itemNumber;
            }
        }

        public virtual double? Length => null;

        public virtual double? Mass
        {
            get
            {
                // With a length, mass is WeightFactors[0] plus length/1000 times WeightFactors[1]:
                // factors 2 and 5 with length 3000 give 2 + 3 × 5 = 17, and a null product gives
                // null. Without a length, only WeightFactors[0] is returned.
                var length = this.Length;
                if (length.HasValue)
                {
                    var all = Details.WeightFactors[0];
                    var m1 = length / 1000;
                    var r1 = Details.WeightFactors[1];
                    var s = m1 * r1;
                    return s != null ? all + s.Value : (double?)null;
                }

                return Details.WeightFactors[0];
            }
        }

        protected virtual string LengthLabel => InvalidLengthLabel;
        protected string InvalidLengthLabel => ResourceProvider.BaseResource.Get(Language, "DESCRIPTION INVALID LENGTH");
    }

    class RodDescriptor : Descriptor
    {
        public RodDescriptor(ITubing tubing, CachedDetailText cachedDetailText, Language language) : base(cachedDetailText, language)
        {
            // Any exception while reading the tubing length is swallowed and base.Length (null) is
            // kept, so the label shows the invalid-length text and mass uses only the fixed
            // factor.
            try
            {
                Length = tubing.Length;
            }
            catch
            {
                Length = base.Length;
            }
        }

        public override double? Length { get; }

        protected override string LengthLabel
        {
            get
            {
                if (!Length.HasValue)
                    return InvalidLengthLabel;
                // Both lengths are rounded with Math.Round's default to-even rule before they are
                // compared: cached 1000.4 with measured 1000.2 gives 1000, while measured 1250.6
                // gives 1000 x 1251.
                var oldLength = (int)Math.Round(Details.Length);
                var newLength = (int)Math.Round(Length.Value);
                return newLength == oldLength ? oldLength.ToString() : $"{oldLength} x {newLength}";
            }
        }
    }

    class SectionDescriptor : Descriptor
    {
        public SectionDescriptor(ISectionLike section, CachedDetailText cachedDetailText, Language language) : base(cachedDetailText, language)
        {
            try
            {
                Length = section.FastTrueCutLength();
            }
            catch
            {
                Length = base.Length;
            }
        }

        public override double? Length { get; }

        protected override string LengthLabel
        {
            get
            {
                if (!Length.HasValue)
                    return InvalidLengthLabel;
                // Sections flagged Bracket use the rod-style label; other sections show only the
                // measured length with an x prefix, so 742.3 becomes x742.
                if (Details.Flags.Contains("Bracket"))
                {
                    var oldLength = (int)Math.Round(Details.Length);
                    var newLength = (int)Math.Round(Length.Value);
                    return newLength == oldLength ? oldLength.ToString() : $"{oldLength} x {newLength}";
                }

                return $"x{Math.Round(Length.GetValueOrDefault())}";
            }
        }
    }

    class InvalidElementDescriptor : IDescriptor
    {
        public Language Language { get; }

        public InvalidElementDescriptor(Language language)
        {
            Language = language;
        }

        /// <summary>
        /// Used when there is no cached detail text: the text and item number are fixed localized
        /// resources.
        /// </summary>
        public string Text => ResourceProvider.BaseResource.Get(Language, "DESCRIPTION INVALID ELEMENT");
        public string ItemNumber => ResourceProvider.BaseResource.Get(Language, "DESCRIPTION INVALID ITEM NUMBER");
        public double? Length => null;
        public double? Mass => null;
    }

    class EmptyDescriptor : IDescriptor
    {
        public Language Language { get; }

        public EmptyDescriptor(Language language)
        {
            Language = language;
        }

        /// <summary>
        /// These properties are never assigned, so all four stay null.
        /// </summary>
        public string Text { get; }
        public string ItemNumber { get; }
        public double? Length { get; }
        public double? Mass { get; }
    }
}
