/*
 * Marker row at which sum columns output a subtotal or a total.
 */
namespace Dravarix.Core.Listing.Tabulation
{
    public class SumData(SumType sumType) : IRow
    {
        public SumType SumType { get; } = sumType;
    }
}
