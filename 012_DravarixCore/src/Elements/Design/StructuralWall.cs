/*
 * Wraps a wall element, exposing its end positions and four named positioning lines and deriving
 * an inside and an outside face from them. IntersectionOrNull decides which face an unbounded line
 * reaches first along its direction. It returns that face with the hit point, or null when the
 * line meets neither face plane.
 */
using System.Collections.Generic;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
  internal class StructuralWall : CatalogueDefinedElement,
                                  IStructuralWall
  {
    public StructuralWall(DbElement element)
      : base(element, DbElementTypeInstance.STWALL)
    {
    }

    public IPosition StartPosition
    {
      get => DbElement.GetWorldPosition(DbAttributeInstance.POSS);
      set => DbElement.SetWorldPosition(DbAttributeInstance.POSS, value);
    }

    public IPosition EndPosition
    {
      get => DbElement.GetWorldPosition(DbAttributeInstance.POSE);
      set => DbElement.SetWorldPosition(DbAttributeInstance.POSE, value);
    }

    /// <summary>
    /// Each access builds a fresh view over the element.
    /// </summary>
    public IPLines PLines => new SctnPLines(DbElement, this);

    /// <summary>
    /// The line names are resolved to identifiers on every read.
    /// </summary>
    public IPLine InsideBottomOfWall =>
      PLines[AvevaPLineResolver.Instance.GetPLineIdentifier("IBOW")];

    public IPLine InsideTopOfWall =>
      PLines[AvevaPLineResolver.Instance.GetPLineIdentifier("ITOW")];

    public IPLine OutsideBottomOfWall =>
      PLines[AvevaPLineResolver.Instance.GetPLineIdentifier("OBOW")];

    public IPLine OutsideTopOfWall =>
      PLines[AvevaPLineResolver.Instance.GetPLineIdentifier("OTOW")];

    public IEnumerable<IWallFace> Faces
    {
      get
      {
        // New face objects are created on each enumeration, always inside first and then outside.
        yield return new StructuralWallFace(this, StructuralWallFaceSide.Inside);
        yield return new StructuralWallFace(this, StructuralWallFaceSide.Outside);
      }
    }

    public PickedWallFace IntersectionOrNull(IUnboundedLine line)
    {
      var insideFace = new StructuralWallFace(this, StructuralWallFaceSide.Inside);
      var outsideFace = new StructuralWallFace(this, StructuralWallFaceSide.Outside);
      // Either intersection may come back null, and the checks below handle each combination.
      var insidePoint = line.IntersectionOrNull(insideFace.Plane);
      var outsidePoint = line.IntersectionOrNull(outsideFace.Plane);

      if (insidePoint == null && outsidePoint == null)
      {
        return null;
      }

      if (insidePoint == null)
      {
        return new PickedWallFace(outsideFace, outsidePoint);
      }

      if (outsidePoint == null)
      {
        return new PickedWallFace(insideFace, insidePoint);
      }

      // Hits within 0.1 of each other count as one point, and the inside face is preferred.
      if (insidePoint.EqualsAlmost(outsidePoint, 0.1))
      {
        return new PickedWallFace(insideFace, insidePoint);
      }

      // The direction from the inside hit to the outside hit is compared with the line's
      // direction. An angle over 90 means the outside point comes first along the line, so the
      // outside face is picked; otherwise the inside face is.
      if (System.Math.Abs(insidePoint.AsDirectionTo(outsidePoint).Angle(line.Direction, 1)) > 90)
      {
        return new PickedWallFace(outsideFace, outsidePoint);
      }

      return new PickedWallFace(insideFace, insidePoint);
    }
  }
}
