/*
 * Offers the four item number modes as display items, each pairing a mode with a caption. The
 * private constructor leaves All as the only instances, and ToString returns the caption, so the
 * caption is what a string conversion shows.
 */
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Listing.Description
{
    public class ItemNumberModeItem
    {
        public static ItemNumberModeItem[] All { get; } =
        {
            new ItemNumberModeItem(ItemNumberMode.None, "None"),
            new ItemNumberModeItem(ItemNumberMode.Original, DravarixAddin.Customer),
            new ItemNumberModeItem(ItemNumberMode.CustomerOrOriginal, "Customer/" + DravarixAddin.Customer),
            new ItemNumberModeItem(ItemNumberMode.CustomerOrNone, "Customer/None"),
        };

        private ItemNumberModeItem(ItemNumberMode itemNumberMode, string caption)
        {
            ItemNumberMode = itemNumberMode;
            Caption = caption;
        }

        public ItemNumberMode ItemNumberMode { get; }
        public string Caption { get; }

        public override string ToString()
        {
            return Caption;
        }
    }
}
