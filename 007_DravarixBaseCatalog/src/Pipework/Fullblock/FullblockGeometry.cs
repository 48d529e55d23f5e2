/*
 * Wraps the clamp data and raiser data of one catalog item and exposes the values a fullblock
 * brick and package need. Most properties read through to the data on every access. The config id
 * and caption are fixed once in the constructor from the clamp-width range. Clearances are shifted
 * by the clamp's additional clearance, and missing optional raiser values become 0.
 */
using System.Globalization;
using Dravarix.Base.Catalog.Data.Pipework;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Pipework.Fullblock
{
    public class FullblockGeometry : IFullblockGeometry
    {
        private readonly IPipeClampData _clampData;
        private readonly IPipeRaiserData _raiserData;

        internal FullblockGeometry(string itemDravarixId, IPipeClampData clampData, IPipeRaiserData raiserData, int clampCount)
        {
            ItemDravarixId = itemDravarixId;
            _clampData = clampData;
            _raiserData = raiserData;
            ClampCount = clampCount;
            
            // Widths within 0.01 of each other count as a single size: min and max 48 give id "48"
            // and caption "about 48mm", while 48 and 57 give "48-57". The id uses invariant
            // culture, but the caption uses the current culture.
            if (DoubleComparisons.IsEqualWith(CatalogMinClampWidth, CatalogMaxClampWidth, 0.01))
            {
                ConfigId = CatalogMinClampWidth.ToString(CultureInfo.InvariantCulture);
                ConfigCaption = $"about {CatalogMinClampWidth}mm";
            }
            else
            {
                ConfigId = $"{CatalogMinClampWidth.ToString(CultureInfo.InvariantCulture)}-{CatalogMaxClampWidth.ToString(CultureInfo.InvariantCulture)}";
                ConfigCaption = $"between {CatalogMinClampWidth}mm and {CatalogMaxClampWidth}mm";
            }
        }

        public string ItemDravarixId { get; }
        public string ConfigId { get; }
        public string ConfigCaption { get; }
        public int ClampCount { get; }
        public double CatalogMinClampWidth => _clampData.MinClampingWidth;
        public double CatalogMaxClampWidth => _clampData.MaxClampingWidth;
        public bool CanHaveInlay => _clampData.InlayPossible;
        public double BandWidth => _clampData.BandWidth;
        /// <summary>
        /// Both clearance bounds include the clamp's additional clearance, e.g. raiser minimum 50
        /// plus 5 gives 55.
        /// </summary>
        public double MinimumPipeClearance => _raiserData.MinPipeClearance + _clampData.AdditionalClearance;
        /// <summary>
        /// A missing raiser maximum counts as 0, so the result is then just the additional
        /// clearance.
        /// </summary>
        public double MaximumPipeClearance => (_raiserData.MaxPipeClearance ?? default) + _clampData.AdditionalClearance;
        /// <summary>
        /// Stays null when the raiser defines no hanging clearance, so callers can tell "none" from
        /// zero.
        /// </summary>
        public double? MaximumHangingPipeClearance => _raiserData.MaxHangingPipeClearance is { } max
            ? max + _clampData.AdditionalClearance
            : null;
        public double ShoePlateWidth => _raiserData.ShoePlateWidth;
        public double ShoeDrillWidth => _raiserData.ShoeDrillWidth ?? default;
        public double ShoePlateHeight => _raiserData.ShoePlateHeight;
        public int ShoeCount => _raiserData.ShoeCount;
    }
}
