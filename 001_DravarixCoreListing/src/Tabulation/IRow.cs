namespace Dravarix.Core.Listing.Tabulation
{
    /// <summary>A row of a subtable: a finalized data row, a sum, a subheader or an empty row.</summary>
    public interface IRow
    {
    }
}
