/*
 * None, the default 0, or one of two sides.
 */
namespace Dravarix.Base.Catalog.Steelwork
{
    public enum SidePositioning
    {
        None,
        FirstSide,
        SecondSide
    }
}
