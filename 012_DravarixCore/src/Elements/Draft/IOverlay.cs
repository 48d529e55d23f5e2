/*
 * Describes an overlay owned by a sheet, placed at a 2D position with a scale and a file path.
 */
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Draft
{
    public interface IOverlay : IElement
    {
        ISheet Owner { get; }

        double Scale { get; set; }

        IXYPosition Position { get; set; }

        string FilePath { get; set; }

    }
}
