/*
 * Flags for a brick's place in a row. Starts (0b1011) and Ends (0b01000101) are unions, and Lonely
 * belongs to both, so test them with a mask.
 */
using System;

namespace Dravarix.Base.Catalog.Combination
{
    [Flags]
    public enum BrickType
    {
        Lonely = 0b0001,
        Senior = 0b0010,
        Junior = 0b0100,
        First = 0b1000,
        Second = 0b00010000,
        Third = 0b00100000,
        Forth = 0b01000000,
        Starts = Lonely | Senior | First,
        Ends = Forth | Junior | Lonely,
    }
}
