using System;

namespace Dravarix.Core.Arrangement.Steelwork
{
    /// <summary>
    /// Where a brick sits within its positioning, e.g. the top or bottom half of a connector, the
    /// main or an auxiliary part. Tested by overlap (IsPartlyIn), so each value owns one bit; All
    /// holds every bit.
    /// </summary>
    [Flags]
    public enum SubPositioning
    {
        None = 0,
        Top = 1 << 0,
        Bottom = 1 << 1,
        Center = 1 << 2,
        Side = 1 << 3,
        Whole = 1 << 4,
        Main = 1 << 5,
        Auxiliary = 1 << 6,
        Primary = 1 << 7,
        Flexible = 1 << 8,
        Front = 1 << 9,
        End = 1 << 10,
        Twin = 1 << 11,
        Single = 1 << 12,
        All = (1 << 13) - 1
    }
}
