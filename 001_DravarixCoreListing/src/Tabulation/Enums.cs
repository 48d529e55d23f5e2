/*
 * Declares the tabulation enums for data kind, item source, summing mode and cell alignment.
 */
namespace Dravarix.Core.Listing.Tabulation
{
    public enum DataType
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 has no name.
        /// </summary>
        Summary = 1,
        Detail = 2
    }

    public enum Source
    {
        /// <summary>
        /// Each source is a separate bit, so values can be combined with bitwise OR.
        /// </summary>
        Pipework = 1 << 0,
        Steelwork = 1 << 1,
        Drawing = 1 << 2
    }

    public enum SumType
    {
        Total,
        BySource
    }

    public enum CellAlignment
    {
        Unset,
        Default,
        Left,
        Center,
        Right
    }
}
