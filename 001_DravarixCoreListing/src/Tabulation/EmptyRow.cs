/*
 * Row with no data; the columns shown here give it an empty cell.
 */
namespace Dravarix.Core.Listing.Tabulation
{
    public class EmptyRow : IRow
    {
    }
}
