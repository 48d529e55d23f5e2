/*
 * Turns one catalog element into list records. It builds a summary record from the element's
 * description, then one detail record for each detailed description, then one detail record for
 * each additional item read from the element's UDA. Every record keeps the owning element, source,
 * attachment and support name. Each record also has an empty Labels map, which enumeration columns
 * later fill with the position given in each table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Listing;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design.Cabling;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Listing.Description;

namespace Dravarix.Core.Listing.Tabulation
{
    public class Data : IData
    {
        /// <summary>
        /// Copies text, item number, actual length and mass from the description. The constructor
        /// is protected, so records come from ForElement or from subclasses such as InlayData.
        /// </summary>
        protected Data(IAddinElement element, IPartDescription? partDescriptionOrNull, Source source, IAddinAttaElement attachment, string supportName, IDescriptionBase description, DataType type)
        {
            this.Element = element;
            this.PartDescriptionOrNull = partDescriptionOrNull;
            this.Source = source;
            this.Atta = attachment;
            this.SupportName = supportName;
            this.Type = type;

            this.Description = description.Text;
            this.ItemNumber = description.ItemNumber;
            this.Length = description.ActualLength;
            this.Weight = description.Mass;
            // Keyed by table, so the same record can carry a different position label in each
            // table it is listed in.
            this.Labels = new Dictionary<Table, string>();
        }

        public IAddinElement Element { get; }
        public IPartDescription? PartDescriptionOrNull { get; }
        public Source Source { get; }
        public IAddinAttaElement Atta { get; }
        public string SupportName { get; }
        public DataType Type { get; }

        public string ItemNumber { get; }
        /// <summary>
        /// The setter is protected so a subclass can replace the description length; InlayData does
        /// this.
        /// </summary>
        public double? Length { get; protected set; }
        public double? Weight { get; }
        public string Description { get; set; }
        public IDictionary<Table, string> Labels { get; }

        public static IEnumerable<IData> ForElement(IAddinElement element, Source source, IAddinAttaElement attachment, string supportName, IReportConfig config)
        {
            List<IData> datas = new List<IData>();
            // The description types are combined as flags, so invalid descriptions are requested
            // together with normal ones.
            IDescriptionConfig descriptionConfig = new DescriptionConfig(config.Language, ItemNumberMode.Original, config.WeightMode, config.Variant, DescriptionType.Normal | DescriptionType.Invalid);

            // Route attachment points skip the description path, but they still get their
            // additional items below.
            if (element is not IRouteAttachmentPoint)
            {
                // Standard way
                var description = CatalogConfiguration.DescriptionProvider.GetDescription(element, descriptionConfig);
                // Returning here also skips the additional items, so an element with an empty
                // description yields no records at all.
                if (description is EmptyDescription)
                {
                    return datas;
                }

                // The summary takes the part description of the first detailed description, or
                // null when there is none.
                var summaryData = new Data(element, description.DetailedDescriptions.FirstOrDefault()?.PartDescriptionOrNull, source, attachment, supportName, description, DataType.Summary);
                datas.Add(summaryData);

                // An element with two detailed descriptions gives 1 summary plus 2 detail records,
                // that is 3, before any added items.
                foreach (var detailedDescription in description.DetailedDescriptions)
                {
                    IDescriptionBase detailedBase = detailedDescription;
                    var detailedData = new Data(element, detailedDescription.PartDescriptionOrNull, source, attachment, supportName, detailedBase, DataType.Detail);
                    datas.Add(detailedData);
                }
            }

            // Added Items way
            // Whether or not they are treated as summary items or detailed items appears to be a wild west
            // To not mess up the sums in different considered quantities, treat them as detailed items

            foreach (var catSpec in GetAdditionalItems(element))
            {
                // The explicit cast throws InvalidCastException if a spec is not also an
                // IAddinElement.
                var descriptionExtra = CatalogConfiguration.DescriptionProvider.GetDescription((IAddinElement)catSpec, descriptionConfig);
                // The record is still tied to the owning element, source and support, so it groups
                // together with its owner.
                var detailedData = new Data(element, descriptionExtra.DetailedDescriptions.FirstOrDefault()?.PartDescriptionOrNull, source, attachment, supportName, descriptionExtra, DataType.Detail);
                datas.Add(detailedData);
            }

            return datas;
        }

        /// <summary>
        /// Additional items which should be added from the element udas, but not required (or do not appear to be) in the element description
        /// </summary>
        public static Func<IAddinElement, IEnumerable<ICatSpec>> GetAdditionalItems { get; } = element =>
        {
            // IFittingLike is tested first, so an element that matches both interfaces takes the
            // fitting branch.
            switch (element)
            {
                case IFittingLike fittingLike:
                    return ConstructionUdas.AddItemsUda(fittingLike).Get();
                case IAttaLike attaLike:
                    return ConstructionUdas.AddItemsUda(attaLike).Get();
                default:
                    // Any other element has no additional items.
                    return Enumerable.Empty<ICatSpec>();
            }
        };
    }
}
