/*
 * Wraps a sub-fitting element whose placement depends on what its owner sits on. On a panel, its
 * points, position and orientation come from its own attributes. Otherwise they are derived from
 * the owning section fitting's positioning line and beta angle. Position and orientation cannot be
 * set directly; placement changes through the arrival point and the main and alternate offsets.
 * Both offsets share one local position attribute.
 */
using System;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;
using Dravarix.Core.Geometry;

namespace Dravarix.Core.Elements.Design
{
  internal class Subfitting : CatalogueDefinedElement,
                              ISubfitting
  {
    public Subfitting(DbElement element)
      : base(element, DbElementTypeInstance.SBFITTING)
    {
    }

    /// <summary>
    /// Tests the owner's owner, two levels up, not the direct owner.
    /// </summary>
    private bool IsOnPanel => Owner.Owner is IPanelLike;

    public override IPPoints PPoints => IsOnPanel
                                          ? new FittingPPoints(DbElement)
                                          : (IPPoints)new SubfittingPPoints(DbElement);

    /// <summary>
    /// Used only on the section path, where the owner is cast to a fitting.
    /// </summary>
    private IFittingLike OwningSectionFitting => (IFittingLike)Owner;

    public new ICatalogueDefinedElement Owner => (ICatalogueDefinedElement)base.Owner;

    public IDirection ZDirection
    {
      get => DbElement.GetWorldDirection(DbAttributeInstance.ZDIR);
      private set => DbElement.SetWorldDirection(DbAttributeInstance.ZDIR, value);
    }

    public IPPoint Arrive
    {
      get => Owner.PPoints[DbElement.GetInteger(DbAttributeInstance.ARRI)];
      set
      {
        // A null point stores 0. The Z direction then falls back to the Z axis of the owner's
        // owner when that is a section, and is left unchanged if neither is available.
        DbElement.SetAttribute(DbAttributeInstance.ARRI, value?.Number ?? 0);
        var direction = value?.Direction ??
                        (Owner.Owner as ISectionLike)?.Orientation.Z;
        if (direction != null)
        {
          ZDirection = direction;
        }
      }
    }

    public override IPosition Position
    {
      // Off a panel, the stored world position is converted into the owner's coordinates.
      get => IsOnPanel ? base.Position : WorldTransformations.WorldToOwner(base.Position, DbElement);
      set => throw new NotImplementedException("Subfitting positions cannot be set explicitly.");
    }

    public override IOrientation Orientation
    {
      get => IsOnPanel ? GetPanelFittingOrientation() : GetSectionFittingOrientation();
      set => throw new NotImplementedException("Subfitting positions cannot be set explicitly.");
    }

    private IPosition LocalPosition
    {
      get => DbElement.GetPosition(DbAttributeInstance.DELP).ToIPosition();
      set => DbElement.SetAttribute(DbAttributeInstance.DELP, value.ToAvevaPosition());
    }

    public double MainOffset
    {
      get => LocalPosition.Z;
      // Each offset setter rewrites the whole local position with X forced to 0 and the other
      // offset kept. For example, setting AltOffset to 50 with MainOffset 200 writes (0, 50, 200).
      set => LocalPosition = new Position(0, AltOffset, value);
    }

    public double AltOffset
    {
      get => LocalPosition.Y;
      set => LocalPosition = new Position(0, value, MainOffset);
    }

    public double BetaAngle
    {
      get => DbElement.GetDouble(DbAttributeInstance.BANG);
      // The same wrapping as the section's beta angle: values above 180 are stored 360 lower.
      set => DbElement.SetAttribute(DbAttributeInstance.BANG, value > 180 ? value - 360 : value);
    }

    private IOrientation GetSectionFittingOrientation()
    {
      var pLine = OwningSectionFitting.PositioningLine;
      var plineConnectionDirection = pLine.ConnectionDirection;
      // The section direction is rotated about the line's connection direction by the owning
      // fitting's beta angle. The result becomes Y, with the connection direction as Z.
      var zDirection =
        pLine.SectionDirection.RotateAbout(plineConnectionDirection,
                                           (Owner as Fitting).BetaAngle);
      return OrientationFactory.CreateWithZY(
        plineConnectionDirection,
        zDirection);
    }

    private IOrientation GetPanelFittingOrientation()
    {
      var localOrientation = DbElement.GetWorldOrientation(DbAttributeInstance.ORI);
      // When the owner's orientation is nearly the default within 0.5, the world orientation is
      // returned directly. Otherwise the local orientation is transformed from owner to world
      // space.
      if (DbElement.Owner.GetOrientation(DbAttributeInstance.ORI).ToIOrientation().IsAlmostSame(
            OrientationFactory.DefaultOrientation, 0.5))
      {
        return localOrientation;
      }

      var transformedOrientation =
        WorldTransformations.OwnerToWorld(DbElement.GetOrientation(DbAttributeInstance.ORI).ToIOrientation(), DbElement);
      return transformedOrientation;
    }
  }
}
