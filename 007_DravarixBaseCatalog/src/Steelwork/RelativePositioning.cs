/*
 * Four relative positions; Top is 0 and therefore the default.
 */
namespace Dravarix.Base.Catalog.Steelwork
{
    public enum RelativePositioning
    {
        Top,
        Bottom,
        Left,
        Right
    }
}
