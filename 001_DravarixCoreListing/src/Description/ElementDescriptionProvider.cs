/*
 * Resolves an add-in element or a catalogue id to an IElementDescription by trying a fixed
 * sequence of registry lookups. The sequence runs from most to least specific, and each lookup
 * hands off to the matching ElementDescription factory. When nothing matches it falls back to an
 * empty or invalid description. The two string helpers build a fixed config and return just the
 * formatted text. The static constructor also hooks the status-bar text callback into the
 * configured provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Interop.Common;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Listing.Description
{
    public class ElementDescriptionProvider : IElementDescriptionProvider
    {
        /// <summary>
        /// Runs once before the type is first used. The callback goes through
        /// CatalogConfiguration.DescriptionProvider with default language, item number mode and
        /// command-line weight mode, and any exception becomes the text "INVALID".
        /// </summary>
        static ElementDescriptionProvider()
        {
            StatusBarDescriptions.GetDescriptionFor = element =>
            {
                try
                {
                    return CatalogConfiguration.DescriptionProvider.GetFullContentFor(element, DescriptionSettings.DefaultLanguageOrEn,
                        DescriptionSettings.DefaultItemNumberModeOrAddin, WeightSettings.CommandLineWeightMode.Value.ToWeightMode());
                }
                catch
                {
                    return "INVALID";
                }
            };
        }

        /// <summary>
        /// Only the first description of a spco item is used, and only when its type passes the
        /// config filter. Otherwise the list is empty and ForElement produces empty strings.
        /// </summary>
        private static List<IPartDescription> GetSpcoPartDescriptions(IDescriptionConfig config, IItemDescription spcoItemDescription)
        {
            var partDescriptions = new List<IPartDescription>();

            var description = spcoItemDescription.Descriptions.FirstOrDefault();
            if (description != null && (description.Type.ToDescriptionType() & config.DescriptionTypes) != 0)
            {
                partDescriptions.Add(description);
            }

            return partDescriptions;
        }

        public string GetFullContentFor(IAddinElement element, DravarixLanguage language, ItemNumberMode itemNumberMode, WeightMode weightMode)
        {
            // Default variant, and both normal and invalid types are included, so invalid parts
            // still appear in the text.
            var config = new DescriptionConfig(
                language,
                itemNumberMode,
                weightMode,
                ItemDataVariantType.Default,
                DescriptionType.Normal | DescriptionType.Invalid);

            // A null description yields an empty string rather than null.
            return GetDescription(element, config)?.FullText ?? "";
        }

        public string GetFirstDetailContentFor(IAddinElement element, DravarixLanguage language, ItemNumberMode itemNumberMode, WeightMode weightMode)
        {
            var config = new DescriptionConfig(
                language,
                itemNumberMode,
                weightMode,
                ItemDataVariantType.Default,
                DescriptionType.Normal | DescriptionType.Invalid);

            // Same config as GetFullContentFor, but returns only the first detail's full text, or
            // "" when there are no details.
            return GetDescription(element, config)?.DetailedDescriptions.FirstOrDefault()?.FullText ?? "";
        }

        /// <summary>
        /// Extension hook checked first by GetDescription(IAddinElement, ...). The base returns
        /// false, so the registry lookups always run unless a subclass overrides it.
        /// </summary>
        public virtual bool TryGetCustomDescriptionOrNull(IAddinElement element, IDescriptionConfig config, out IElementDescription description)
        {
            description = null;
            return false;
        }

        public IElementDescription GetDescription(IBaseData data, IDescriptionConfig config)
        {
            return GetDescription(data.DravarixId, config);
        }

        public IElementDescription GetDescription(string dravarixId, IDescriptionConfig config)
        {
            // With neither a language nor an item number mode there is nothing to show, so the
            // method returns before any lookup.
            if (config.Language == DravarixLanguage.None && config.ItemNumberMode == ItemNumberMode.None)
            {
                return new EmptyDescription();
            }

            if (ItemDataRegistry.ViaDravarixId.TryGet(dravarixId, out var itemDescriptionWithVariant))
            {
                // The variant is looked up by the preferred variant's user name. When that variant
                // is missing, the item's base descriptions are used.
                var itemDescription = itemDescriptionWithVariant.ForVariant.GetOrNull(config.PreferredVariant.ToUserName());
                return ElementDescription.ForElement(itemDescription?.Descriptions ?? itemDescriptionWithVariant.Descriptions, config);
            }

            if (LengthBasedItemDataRegistry.ViaDravarixId.TryGet(dravarixId, out var lengthBasedItemDescription))
            {
                // Only an id is known here, so no length is available and the generic descriptions
                // are used.
                return ElementDescription.ForElement(lengthBasedItemDescription.GenericDescriptions, config);
            }

            return new InvalidElementDescription(config.Language);
        }

        /// <summary>
        /// The branch order decides the result for elements that match several interfaces. The
        /// order is custom hook, spco by name, cutback joint, tubing, section, then normal item.
        /// Tubing is checked before section.
        /// </summary>
        public IElementDescription GetDescription(IAddinElement element, IDescriptionConfig config)
        {
            if (config.Language == DravarixLanguage.None && config.ItemNumberMode == ItemNumberMode.None)
            {
                return new EmptyDescription();
            }

            if (TryGetCustomDescriptionOrNull(element, config, out var desc))
            {
                return desc;
            }

            if (element is ISpcoLikeCatSpec spcoElement)
            {
                var name = spcoElement.Name;

                if (ItemDataRegistry.ViaName.TryGet(name, out var itemDescriptionWithVariant))
                {
                    // The cast makes the fallback to the base item type-compatible with the
                    // variant result.
                    var itemDescription = itemDescriptionWithVariant.ForVariant.GetOrNull(config.PreferredVariant.ToUserName()) ?? (IItemDescription)itemDescriptionWithVariant;
                    return ElementDescription.ForElement(GetSpcoPartDescriptions(config, itemDescription), config);
                }

                if (LengthBasedItemDataRegistry.ViaName.TryGet(name, out var lengthBasedItemDescription))
                {
                    return ElementDescription.ForElement(lengthBasedItemDescription.GenericDescriptions.ToList(), config);
                }

                return new InvalidElementDescription(config.Language);
            }

            var elementName = (element as ICatalogueDefinedElement)?.CatSpec?.Name;

            // Elements reported by CutbackJointProvider get an empty description ahead of every
            // name lookup, even when their name is registered.
            if (CutbackJointProvider.ContainsSpecOf(element as IAddinJointElement, false))
            {
                return new EmptyDescription();
            }

            // Tubing and sections use the length-based registry only. Without a hit they fall
            // through to the normal item registry below.
            if (element is ITubingLike tubingLike && LengthBasedItemDataRegistry.ViaName.TryGet(elementName, out var rodDescription))
            {
                return ElementDescription.ForRod(tubingLike, rodDescription, config);
            }

            if (element is IAddinSectionElement sectionElement && LengthBasedItemDataRegistry.ViaName.TryGet(elementName, out var sectionDescription))
            {
                return ElementDescription.ForSection(sectionElement, sectionDescription, config);
            }

            if (ItemDataRegistry.ViaName.TryGet(elementName, out var normalItemDescription))
            {
                var itemDescription = normalItemDescription.ForVariant.GetOrNull(config.PreferredVariant.ToUserName()) ?? (IItemDescription)normalItemDescription;

                // A normal item is still made length-aware for attachments (per part) and
                // section-like elements (from cut length). Anything else is described plainly.
                if (element is IPipeAttaLike pipeAttaElement)
                {
                    return ElementDescription.ForPipeAtta(pipeAttaElement, itemDescription.Descriptions, config);
                }
                if (element is ISectionLike sectionElement2)
                {
                    return ElementDescription.ForSection(sectionElement2, itemDescription.Descriptions, config);
                }
                return ElementDescription.ForElement(itemDescription.Descriptions, config);
            }

            return new InvalidElementDescription(config.Language);
        }
    }
}
