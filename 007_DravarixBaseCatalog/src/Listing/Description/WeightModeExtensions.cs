/*
 * Converts a stored integer to a weight mode: 2 gives Catalog, and every other value, including
 * unknown ones, gives Installation.
 */
namespace Dravarix.Base.Catalog.Listing.Description
{
    public static class WeightModeExtensions
    {
        public static WeightMode ToWeightMode(this int weightModeId)
        {
            switch (weightModeId)
            {
                case 2: return WeightMode.Catalog;
                default: return WeightMode.Installation;
            }
        }
    }
}
