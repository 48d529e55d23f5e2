/*
 * Maps a start shape to a piece count equal to the product of the two digits in the member name:
 * A23 and A32 both give 6, and any other shape, None included, gives 0.
 */
namespace Dravarix.Base.Catalog.Steelwork.Assembler
{
    public static class StartShapeExtensions
    {
        public static int ToPieces(this StartShape startShape)
        {
            switch (startShape)
            {
                case StartShape.A11:
                    return 1;
                case StartShape.A21:
                case StartShape.A12:
                    return 2;
                case StartShape.A31:
                case StartShape.A13:
                    return 3;
                case StartShape.A22:
                    return 4;
                case StartShape.A23:
                case StartShape.A32:
                    return 6;
                case StartShape.A33:
                    return 9;
                default:
                    return 0;
            }
        }
    }
}
