/*
 * Two variant kinds. Default is 0, the value an uninitialized field holds.
 */
namespace Dravarix.Base.Catalog.Data.Description.Item
{
    public enum ItemDataVariantType
    {
        Default = 0,
        Scattered = 1
    }
}
