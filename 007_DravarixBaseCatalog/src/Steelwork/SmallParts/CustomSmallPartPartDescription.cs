/*
 * Acts as its own part data, part description and data source for one custom small part, so Parts
 * and Descriptions each yield just this object. Weight, item number and text are read from
 * Setting, which CustomSmallPartSetting assigns after fetching this object by id. Setting must
 * therefore be set before those members are used.
 */
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Part;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Steelwork.SmallParts
{
    public class CustomSmallPartPartDescription : IPartData, IPartDescription, IPartDataSource
    {
        public CustomSmallPartSetting Setting { get; set; }

        public CustomSmallPartPartDescription(string dravarixId)
        {
            DravarixId = dravarixId;
        }

        public string DravarixId { get; }
        public double WeightPerItem => Setting.Weight;
        /// <summary>
        /// Weight is counted per item only, so the per-meter weight and the catalog length stay
        /// zero.
        /// </summary>
        public double WeightPerMeter => 0;
        public double CatalogLength => 0;
        public PartDescriptionType Type { get => PartDescriptionType.Normal; set { } }
        public IEnumerable<IPartData> Parts { get { yield return this; } }
        public IEnumerable<IPartDescription> Descriptions { get { yield return this; } }

        public string ClampDravarixId => null;
        public string LinkageDravarixId => null;
        public string RaiserDravarixId => null;

        public string GetAddinItemNumber() => Setting.ItemNumber;
        public string GetDescriptionText(DravarixLanguage language) => Setting.Description;

        public override string ToString() => GetDescriptionText(DravarixLanguage.Neutral);
    }
}
