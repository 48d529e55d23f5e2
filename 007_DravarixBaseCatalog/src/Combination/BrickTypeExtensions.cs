/*
 * Converts between brick positions and the id suffixes that mark them. Numbers 1 to 4 map to the
 * four numbered brick types, and each type maps to a fixed suffix, such as Second giving "_2" and
 * Lonely giving no suffix at all.
 */
namespace Dravarix.Base.Catalog.Combination
{
    using System;

    public static class BrickTypeExtensions
    {
        public static BrickType ToQuattro(this int index)
        {
            switch (index)
            {
                case 1: return BrickType.First;
                case 2: return BrickType.Second;
                case 3: return BrickType.Third;
                case 4: return BrickType.Forth;
                // Any number outside 1 to 4, such as 0 or 5, is rejected here.
                default: throw new IndexOutOfRangeException($"Quattro has only numbers between 1 and 4.");
            }
        }

        public static string ToIdExtension(this BrickType brickType)
        {
            switch (brickType)
            {
                case BrickType.Lonely:
                    return "";
                case BrickType.Senior:
                    return "_S";
                case BrickType.Junior:
                    return "_J";
                case BrickType.First:
                    return "_1";
                case BrickType.Second:
                    return "_2";
                case BrickType.Third:
                    return "_3";
                case BrickType.Forth:
                    return "_4";
                default:
                    // Reached by any enum value not listed above, so a newly added brick type must
                    // get its own case.
                    throw new ArgumentOutOfRangeException(nameof(brickType), brickType, null);
            }
        }
    }
}
