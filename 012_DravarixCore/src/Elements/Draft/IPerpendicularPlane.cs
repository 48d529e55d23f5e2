/*
 * Internal section plane that adds a settable anchor position.
 */
namespace Dravarix.Core.Elements.Draft
{
    internal interface IPerpendicularPlane : ISectionPlane
    {
        Dravarix.Base.Geometry.IPosition AnchorPosition
        {
            get; set;
        }
    }
}
