/*
 * Wraps a PYRAMID element, exposes its height, top and bottom extents and offsets, and models its
 * six faces as planar trapezoids for line picking. Faces yields one PyramidWallFace per side. Each
 * face rebuilds its plane and trapezoid from the pyramid's current orientation, centre points and
 * dimensions on every call, so nothing is cached and edits take effect at once. IntersectionOrNull
 * intersects a line with every face plane and keeps only the hits inside a face's trapezoid. It
 * then returns the hit nearest a reference point placed behind the pyramid along the line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;

namespace Dravarix.Core.Elements.Design
{
  internal class Pyramid : OrientedElement, IPyramid
  {
    public Pyramid(DbElement dbElement)
      : base(dbElement, DbElementTypeInstance.PYRAMID) { }

    public double Height
    {
      get { return DbElement.GetDouble(DbAttributeInstance.HEIG); }
      set { DbElement.SetAttribute(DbAttributeInstance.HEIG, value); }
    }

    public IPPoints PPoints
    {
      get { return new PPoints(DbElement); }
    }

    public IPPoint TopCenter
    {
      // The top and bottom centres are p-points 1 and 2 of the element's p-point set, and all face
      // geometry is measured from them.
      get { return PPoints[1]; }
    }

    public IPPoint BottomCenter
    {
      get { return PPoints[2]; }
    }

    public double XBottom
    {
      get { return DbElement.GetDouble(DbAttributeInstance.XBOT); }
      set { DbElement.SetAttribute(DbAttributeInstance.XBOT, value); }
    }

    public double XOffset
    {
      get { return DbElement.GetDouble(DbAttributeInstance.XOFF); }
      set { DbElement.SetAttribute(DbAttributeInstance.XOFF, value); }
    }

    public double XTop
    {
      get { return DbElement.GetDouble(DbAttributeInstance.XTOP); }
      set { DbElement.SetAttribute(DbAttributeInstance.XTOP, value); }
    }

    public double YBottom
    {
      get { return DbElement.GetDouble(DbAttributeInstance.YBOT); }
      set { DbElement.SetAttribute(DbAttributeInstance.YBOT, value); }
    }

    public double YOffset
    {
      get { return DbElement.GetDouble(DbAttributeInstance.YOFF); }
      set { DbElement.SetAttribute(DbAttributeInstance.YOFF, value); }
    }

    public double YTop
    {
      get { return DbElement.GetDouble(DbAttributeInstance.YTOP); }
      set { DbElement.SetAttribute(DbAttributeInstance.YTOP, value); }
    }

    public IEnumerable<IWallFace> Faces
    {
      get
      {
        yield return new PyramidWallFace(this, PyramidSide.PositiveX);
        yield return new PyramidWallFace(this, PyramidSide.NegativeX);
        yield return new PyramidWallFace(this, PyramidSide.PositiveY);
        yield return new PyramidWallFace(this, PyramidSide.NegativeY);
        yield return new PyramidWallFace(this, PyramidSide.Top);
        yield return new PyramidWallFace(this, PyramidSide.Bottom);
      }
    }

    public PickedWallFace IntersectionOrNull(IUnboundedLine line)
    {
      PickedWallFace intersection = null;
      double minOffset = double.PositiveInfinity;
      // The reference point is the line point nearest the pyramid position, moved 1000 units back
      // against the line direction, so the nearest hit is normally the first one met along the
      // direction. Example: for a line along +X through the position, the reference sits at x =
      // -1000. Hits at x = -5 and x = +5 give squared distances 995² and 1005², so the x = -5 hit
      // wins.
      IPosition startOffset = line.NearestPointTo(Position).Offset(line.Direction, -1000);
      foreach (PickedWallFace pick in Intersections(line))
      {
        double offset = startOffset.DistanceSquared(pick.Position);
        // On a tie the face yielded earlier wins. If no face is hit, null is returned.
        if (offset >= minOffset)
        {
          continue;
        }

        intersection = pick;
        minOffset = offset;
      }
      return intersection;
    }

    private IEnumerable<PickedWallFace> Intersections(IUnboundedLine line)
    {
      // Faces the line misses come back as null and are dropped here.
      return SixIntersections(line).Where(p => p != null);
    }

    private IEnumerable<PickedWallFace> SixIntersections(IUnboundedLine line)
    {
      foreach (IWallFace face in Faces)
      {
        yield return IntersectFace(face, line);
      }
    }

    private PickedWallFace IntersectFace(IWallFace face, IUnboundedLine line)
    {
      // There is no hit when the line has no intersection with the face plane.
      IPosition position = line.IntersectionOrNull(face.Plane);
      if (position == null)
      {
        return null;
      }

      // The 3D hit is turned into a 2D offset in the face plane and checked against the face's
      // trapezoid. A hit on the infinite plane outside the face is rejected.
      if (!face.Contains(face.Plane.NearestOffsetTo(position)))
      {
        return null;
      }
      return new PickedWallFace(face, position);
    }

    /// <summary>
    /// A face is identified only by its side, and every geometric query derives the plane and
    /// outline through GetPlaneAndExtends.
    /// </summary>
    private class PyramidWallFace : BaseWallFace, IWallFace
    {
      private readonly IPyramid Pyramid;
      private readonly PyramidSide Side;

      public PyramidWallFace(IPyramid pyramid, PyramidSide side)
        : base(pyramid)
      {
        Pyramid = pyramid;
        Side = side;
      }

      public override IOrientedPlane Plane
      {
        get
        { 
          return GetPlaneAndExtends(out _);
        }
      }

      public Trapezoid Trapezoid
      {
        get 
        { 
          GetPlaneAndExtends(out var trapezoid);
          return trapezoid;
        }
      }

      public override IPosition GetNearestPointTo(IPosition position)
      {
        if (position == null)
        {
          throw new ArgumentNullException("position");
        }

        // The query point is projected into the plane, clamped to the trapezoid in 2D, and mapped
        // back to world coordinates.
        var plane = GetPlaneAndExtends(out Trapezoid form);
        var offset = plane.NearestOffsetTo(position);
        var rectOffset = form.GetNearestOffsetTo(offset);
        return plane.GetPosition(rectOffset);
      }

      public override bool Contains(IXYPosition pointOnPlane)
      {
        if (pointOnPlane == null)
        {
          throw new ArgumentNullException("pointOnPlane");
        }

        GetPlaneAndExtends(out Trapezoid trapezoid);
        return trapezoid.Contains(pointOnPlane);
      }

      public override bool IsSmall(double diameter, out IPosition smallFaceCenter)
      {
        IOrientedPlane plane = GetPlaneAndExtends(out Trapezoid trapezoid);
        // A face counts as small only when both its trapezoid height and its bounding width fit
        // within the diameter. Its centre is then returned in world coordinates, and otherwise the
        // out value is null.
        if ((trapezoid.Height <= diameter) && (trapezoid.BoundingRectangleWidth <= diameter))
        {
          smallFaceCenter = plane.GetPosition(trapezoid.Center);
          return true;
        }

        smallFaceCenter = null;
        return false;
      }

      private IOrientedPlane GetPlaneAndExtends(out Trapezoid form)
      {
        IOrientation orientation = Pyramid.Orientation;

        switch (Side)
        {
          // Top and bottom are rectangles whose plane origin is a corner, so local coordinates run
          // from 0 to the full length. Example: XTop 200 and YTop 100 put the corner 100 back
          // along X and 50 back along Y from the top centre.
          case PyramidSide.Top:
          {
            double xLen = Pyramid.XTop;
            double yLen = Pyramid.YTop;
            IOrientation plane = OrientationFactory.CreateWithXY(orientation.X, orientation.Y);
            IPosition basePoint = Pyramid.TopCenter.Position
              .Offset(plane.X, -xLen / 2)
              .Offset(plane.Y, -yLen / 2);
            form = new Trapezoid(xLen, yLen);
            return plane.AsPlaneAt(basePoint);
          }
          case PyramidSide.Bottom:
          {
            double xLen = Pyramid.XBottom;
            double yLen = Pyramid.YBottom;
            // The bottom plane reverses the top plane's Y axis while keeping X.
            IOrientation plane = OrientationFactory.CreateWithXY(orientation.X, orientation.Y.Opposite());
            IPosition basePoint = Pyramid.BottomCenter.Position
              .Offset(plane.X, -xLen / 2)
              .Offset(plane.Y, -yLen / 2);
            form = new Trapezoid(xLen, yLen);
            return plane.AsPlaneAt(basePoint);
          }
          // Each side face takes the edge direction as baseDir and the pyramid axis it lies across
          // as offsetDir. Its bottom and top edges are shifted by half of the bottom and top
          // extent, negative for the negative sides.
          case PyramidSide.NegativeX:
            return GetSideTrapezoid(out form,
              orientation.Y.Opposite(), orientation.X, Pyramid.YBottom, Pyramid.YTop,
              -Pyramid.XBottom / 2, -Pyramid.XTop / 2);
          case PyramidSide.PositiveX:
            return GetSideTrapezoid(out form,
              orientation.Y, orientation.X, Pyramid.YBottom, Pyramid.YTop,
              Pyramid.XBottom / 2, Pyramid.XTop / 2);
          case PyramidSide.NegativeY:
            return GetSideTrapezoid(out form,
              orientation.X, orientation.Y, Pyramid.XBottom, Pyramid.XTop,
              -Pyramid.YBottom / 2, -Pyramid.YTop / 2);
          case PyramidSide.PositiveY:
            return GetSideTrapezoid(out form,
              orientation.X.Opposite(), orientation.Y, Pyramid.XBottom, Pyramid.XTop,
              Pyramid.YBottom / 2, Pyramid.YTop / 2);
          default:
            // Only the six declared sides are handled, and any other value throws.
            throw new InvalidOperationException($"Side is invalid: {Side}");
        }
      }

      private IOrientedPlane GetSideTrapezoid(out Trapezoid form, IDirection baseDir, IDirection offsetDir,double baseLength, double topLength, 
        double bottomOffset, double topOffset)
      { 
        // bottomPoint and topPoint are the starting ends of the bottom and top edges, each backed
        // off half its own length along baseDir.
        IPosition bottomPoint = Pyramid.BottomCenter.Position
          .Offset(baseDir, -baseLength / 2)
          .Offset(offsetDir, bottomOffset);
        IPosition topPoint = Pyramid.TopCenter.Position
          .Offset(baseDir, -topLength / 2)
          .Offset(offsetDir, topOffset);
        // When the height is greater than zero, the in-plane Y axis points from the bottom edge
        // toward the top edge. For a zero or negative height that direction is not usable, so the
        // pyramid's Z axis is used instead.
        var plane = Pyramid.Height > 0
          ? OrientationFactory.CreateWithXY(baseDir, bottomPoint.AsDirectionTo(topPoint))
          : OrientationFactory.CreateWithXY(baseDir, Pyramid.Orientation.Z);
        // The top edge start is expressed in the face plane, and its Y and X offsets from the
        // bottom edge start complete the trapezoid together with both edge lengths.
        var offset = plane.AsPlaneAt(bottomPoint).NearestOffsetTo(topPoint);
        form = new Trapezoid(baseLength, topLength, offset.Y, offset.X);
        return plane.AsPlaneAt(bottomPoint);
      }

      public override string ToString()
      {
        return $"{Side} of {Pyramid}";
      }
    }

    /// <summary>
    /// Faces yields the sides in its own fixed order, not in declaration order, so reordering this
    /// enum does not change which face wins ties in IntersectionOrNull.
    /// </summary>
    private enum PyramidSide
    {
      PositiveX,
      PositiveY,
      Top,
      NegativeX,
      NegativeY,
      Bottom
    }
  }
}
