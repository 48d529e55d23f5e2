/*
 * Internal element that holds one settable position; ISteppedPlane.AddPositionAtEnd returns it.
 */
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Draft
{
    internal interface IPositionElement : IElement
    {
        IPosition Position { get; set; }
    }
}
