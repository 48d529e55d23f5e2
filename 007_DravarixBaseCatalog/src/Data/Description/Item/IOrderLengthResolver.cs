
/*
 * Try pattern: returns whether an order length was found for the actual length and writes it to
 * orderLength.
 */
namespace Dravarix.Base.Catalog.Data.Description.Item
{
    public interface IOrderLengthResolver
    {
        bool TryGetOrderLength(int actualLength, out double orderLength);
    }
}
