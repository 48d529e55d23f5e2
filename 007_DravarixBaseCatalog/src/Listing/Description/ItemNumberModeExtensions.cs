/*
 * Turns an item number mode into the ordered list of item number types to use. CustomerOrOriginal
 * gives Custom first, then Addin.
 */
using Dravarix.Base.Catalog.Data.Description.Common;

namespace Dravarix.Base.Catalog.Listing.Description
{
    public static class ItemNumberModeExtensions
    {
        public static ItemNumberType[] ToItemNumberTypes(this ItemNumberMode itemNumberMode)
        {
            switch (itemNumberMode)
            {
                case ItemNumberMode.Original:
                    return new[] {ItemNumberType.Addin};
                case ItemNumberMode.CustomerOrNone:
                    return new[] {ItemNumberType.Custom};
                case ItemNumberMode.CustomerOrOriginal:
                    return new[] {ItemNumberType.Custom, ItemNumberType.Addin};
                // Any other mode, including None, yields Addin only, the same as Original.
                default:
                    return new[] {ItemNumberType.Addin};
            }
        }
    }
}
