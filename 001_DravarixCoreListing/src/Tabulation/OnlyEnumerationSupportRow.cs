/*
 * Row holding only a source and support name, so enumeration counts it without labelling records.
 */
namespace Dravarix.Core.Listing.Tabulation
{
    public class OnlyEnumerationSupportRow(Source source, string supportName) : IRow
    {
        public Source Source { get; } = source;
        public string SupportName { get; } = supportName;
    }
}
