namespace Dravarix.Core.Elements.Draft
{
    public interface IPlaneLibrary : IElement
    {
        /// <summary>
        /// The function code. This is used to navigate between elements in the 3D world and 2D worlds by observing the
        /// function hierarchy.
        /// </summary>
        string Function { get; set; }

        ISectionPlane AddFlatPlane(Dravarix.Base.Geometry.IPosition anchorPosition, Dravarix.Base.Geometry.IDirection normalDirection);

        ISectionPlane AddPerpendicularPlane(Dravarix.Base.Geometry.IPosition anchorPosition);

        ISectionPlane AddSteppedPlane(Dravarix.Base.Geometry.IDirection extrusionDirection, params Dravarix.Base.Geometry.IPosition[] orderedPositions);
    }

}
