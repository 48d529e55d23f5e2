/*
 * Flag bits for shrinking or extending at the minimum end, the maximum end or both. The groups are
 * masks, for example AdjustsMin = 1 | 4 | 8 | 32 = 0x2D. ShrinkBoth (4) is non-zero against both
 * AdjustsMin and AdjustMax (0x36).
 */
using System;

namespace Dravarix.Base.Catalog.Pipework
{
    [Flags]
    public enum AdjustmentMode
    {
        None = 0,
        ShrinkMin = 1,
        ShrinkMax = 2,
        ShrinkBoth = 4,
        ExtendMin = 8,
        ExtendMax = 16, // 0x00000010
        ExtendBoth = 32, // 0x00000020

        AdjustsMin = ExtendBoth | ExtendMin | ShrinkBoth | ShrinkMin, // 0x0000002D
        AdjustMax = ExtendBoth | ExtendMax | ShrinkBoth | ShrinkMax, // 0x00000036
        Shrink = ShrinkBoth | ShrinkMax | ShrinkMin, // 0x00000007
        Extend = ExtendBoth | ExtendMax | ExtendMin, // 0x00000038
        ShrinkAndExtendBoth = ExtendBoth | ShrinkBoth, // 0x00000024
    }
}
