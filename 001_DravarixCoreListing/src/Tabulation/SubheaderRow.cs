/*
 * Row carrying a header text; AllRowColumn passes it to its content function.
 */
namespace Dravarix.Core.Listing.Tabulation
{
    public class SubheaderRow(string header) : IRow
    {
        public string Header { get; } = header;
    }
}
