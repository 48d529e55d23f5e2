/*
 * Represents the front or back face of a panel as an oriented plane, with the panel's polygon as
 * its outline. The plane is derived on each read from the panel's current position, orientation,
 * height and surface justification. Two faces are equal when they have the same panel and side.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;
using Dravarix.Core.Geometry;

namespace Dravarix.Core.Elements.Helper;

internal class PanelWallFace : PolygonWallFace
{
    private readonly IPanelLike Panel;
    private readonly PanelSide Side;

    public PanelWallFace(IPanelLike panel, PanelSide side) : base(panel)
    {
        Panel = panel ?? throw new ArgumentNullException(nameof(panel));
        Side = side;
    }

    public override IOrientedPlane Plane
    {
        get
        {
            var position = Panel.Position;
            var orientation = Panel.Orientation;
            // Moves the reference point along Z according to the justification. With height 200,
            // the centre variants move it up 100 and the top variants up 200, while any other
            // value leaves it in place.
            switch (Panel.SurfaceJustification)
            {
                case SurfaceJustification.Center:
                case SurfaceJustification.DownwardsAtCenter:
                case SurfaceJustification.UpwardsAtCenter:
                    position = position.Offset(orientation.Z, Panel.Height / 2);
                    break;
                case SurfaceJustification.DownwardsAtTop:
                case SurfaceJustification.UpwardsAtTop:
                case SurfaceJustification.Top:
                    position = position.Offset(orientation.Z, Panel.Height);
                    break;
            }

            switch (Side)
            {
                case PanelSide.Front:
                    return orientation.AsPlaneAt(position);
                case PanelSide.Back:
                    // The back plane reverses X, keeps Y, and lies one height below the front
                    // along Z. For height 200 with centre justification, the front sits at +100
                    // and the back at -100.
                    return OrientationFactory.CreateWithXY(orientation.X.Opposite(), orientation.Y).AsPlaneAt(
                        position.Offset(orientation.Z.Opposite(), Panel.Height));
                default:
                    throw new InvalidOperationException("invalid side");
            }
        }
    }

    protected override IEnumerable<IXYPosition> PolygonVertices => Panel.ToPolygon();

    public override string ToString()
    {
        return $"{Side} of {Panel}";
    }

    public override int GetHashCode()
    {
        // Combines the same two values that Equals compares, so equal faces share a hash.
        return Panel.GetHashCode() ^ Side.GetHashCode();
    }

    public override bool Equals(object? obj)
    {
        if (obj is not PanelWallFace other) return false;

        return Panel.Equals(other.Panel) && Side == other.Side;
    }
}
