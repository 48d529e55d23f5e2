/*
 * Represents one side of a structural wall as an oriented plane with a rectangular extent, used to
 * test, locate and centre points on that face. The plane comes from the wall's inside or outside
 * bottom positioning line. The rectangle's sizes come from the distance between the inside lines
 * and from the wall's length between its end positions.
 */
using System;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Design
{
  internal class StructuralWallFace : BaseWallFace,
                                      IWallFace
  {
    private readonly IStructuralWall Wall;
    private readonly StructuralWallFaceSide Side;

    public StructuralWallFace(
      IStructuralWall wall,
      StructuralWallFaceSide side)
      : base(wall)
    {
      Wall = wall;
      Side = side;
    }

    /// <summary>
    /// Both faces use the gap between the start points of the inside bottom and inside top lines as
    /// the X extent.
    /// </summary>
    private double XLength => Wall.InsideBottomOfWall.Start.Distance(Wall.InsideTopOfWall.Start);

    private double YLength => Wall.StartPosition.Distance(Wall.EndPosition);

    public override IOrientedPlane Plane
    {
      get
      {
        switch (Side)
        {
          case StructuralWallFaceSide.Inside:
            {
              var line = Wall.InsideBottomOfWall;
              // The inside plane is anchored at the start of its line, while the outside plane is
              // anchored at the end.
              return line.Orientation.AsPlaneAt(line.Start);
            }
          // Any side other than Inside is treated as the outside face.
          default:
            {
              var line = Wall.OutsideBottomOfWall;
              return line.Orientation.AsPlaneAt(line.End);
            }
        }
      }
    }

    public override bool Contains(IXYPosition pointOnPlane)
    {
      if (pointOnPlane == null)
      {
        throw new ArgumentNullException(nameof(pointOnPlane));
      }

      // Bounds are inclusive with the origin at the plane's corner, so a point with X exactly
      // equal to XLength still counts as contained.
      return 0 <= pointOnPlane.Y &&
             pointOnPlane.Y <= YLength &&
             0 <= pointOnPlane.X &&
             pointOnPlane.X <= XLength;
    }

    public override bool IsSmall(double diameter, out IPosition smallFaceCenter)
    {
      var x = XLength;
      var y = YLength;

      // The face is small only when both extents fit the diameter. For example, 200 by 300 with
      // diameter 300 gives a centre at plane coordinates (100, 150).
      if (x <= diameter && y <= diameter)
      {
        smallFaceCenter = Plane.GetPosition(XYPositionExtensions.Create(0.5 * x, 0.5 * y));
        return true;
      }

      smallFaceCenter = null;
      return false;
    }

    public override IPosition GetNearestPointTo(IPosition position)
    {
      // Projects onto the unbounded plane, so the result is not clamped to the face rectangle.
      return Plane.NearestPointTo(position);
    }

    public override string ToString()
    {
      return $"{Side} of {Wall}";
    }
  }
}
