/*
 * Bundles the three data sets a steel brick build reads: pre-selection, post-selection and package
 * data. SteelworkDataProvider reads attached position lines from PreData.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public interface ISteelBrickBuildContext
    {
        ISteelPreSelectionData PreData { get; }

        ISteelPostSelectionData PostData { get; }

        ISteelPackageData PackageData { get; }
    }
}
