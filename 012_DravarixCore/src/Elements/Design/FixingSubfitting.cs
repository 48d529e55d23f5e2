/*
 * Wraps a sub-fixing inside a fixing, described relative to a p-point of its owner instead of by
 * stored values. Arrive, MainOffset, AltOffset and BetaAngle are all derived from the current
 * position and orientation. Each setter reads the other three and rebuilds both through
 * UpdatePosition. The referenced p-point is recovered by GetClosestPPoint, so the values read back
 * depend on which owner p-point the subfitting sits nearest.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;
using System;
using Aveva.Core.Database;

internal class FixingSubfitting : CatalogueDefinedElement, ISubfittingLike
{
	public FixingSubfitting(DbElement dbElement) : base(dbElement, DbElementTypeInstance.FIXING)
	{
	}

	public override IPPoints PPoints => new SubfittingPPoints(DbElement);

	private IFittingLike OwningSectionFitting => (IFittingLike)base.Owner;
	
	public new ICatalogueDefinedElement Owner => (ICatalogueDefinedElement)base.Owner;
	
	public IPPoint? Arrive {
		get => GetClosestPPoint();
		set => UpdatePosition(value, MainOffset, AltOffset, BetaAngle);
	}
	
	public double MainOffset {
		get {
			var pPoint = Arrive;
			// Signed distance from the p-point to the subfitting along the fitting direction; it
			// is zero when no p-point matches.
			return pPoint is null ? 0.0 : pPoint.Position.DirectedDistance(OwningSectionFitting.GetDirection(), Position);
		}
		set => UpdatePosition(Arrive, value, AltOffset, BetaAngle);
	}
	
	public double AltOffset {
		get {
			var pPoint = Arrive;
			// Measured along the p-point's own direction, the same axis UpdatePosition uses for
			// the alternative offset.
			return pPoint is null ? 0.0 : pPoint.Position.DirectedDistance(Arrive.Direction, Position);
		}
		set => UpdatePosition(Arrive, MainOffset, value, BetaAngle);
	}
	
	public double BetaAngle {
		get => DefaultOrientation.Y.OrientedAngle(Orientation.Y, DefaultOrientation.Z);
		set {
			var defaultOrientation = DefaultOrientation;
			Orientation = OrientationFactory.CreateWithZY(defaultOrientation.Z, defaultOrientation.Y.RotateAbout(defaultOrientation.Z, value));
		}
	}

	private IOrientation DefaultOrientation {
		get {
			var closestPPoint = GetClosestPPoint();
			if (closestPPoint is null)
				return OrientationFactory.CreateWithZY(OwningSectionFitting.GetDirection(), OwningSectionFitting.OwningSection.Direction);
			// The p-point direction becomes Z. Y is the fitting direction unless that is parallel
			// to Z, in which case the section direction is used so that Z and Y stay independent.
			return closestPPoint.Direction.IsAlmostSameOrOpposite(OwningSectionFitting.GetDirection())
				? OrientationFactory.CreateWithZY(closestPPoint.Direction, OwningSectionFitting.OwningSection.Direction)
				: OrientationFactory.CreateWithZY(closestPPoint.Direction, OwningSectionFitting.GetDirection());
		}
	}

	private IPosition LocalPosition {
		get => DbElement.GetPosition(DbAttributeInstance.POS).ToIPosition();
		set => DbElement.SetAttribute(DbAttributeInstance.POS, value.ToAvevaPosition());
	}

	private void UpdatePosition(IPPoint? ppoint, double mainOffset, double altOffset, double betaAngle)
	{
		// Without a p-point, the owner's position is the base and the alternative offset is
		// ignored. The result is converted into owner-local coordinates before it is stored in
		// POS.
		var pos = ppoint?.Position ?? Owner.Position;
		var fittingdir = OwningSectionFitting.GetDirection();
		var pPointDir = ppoint?.Direction;
		if (pPointDir is null) {
			LocalPosition = pos.Offset(fittingdir, mainOffset).WorldToOwner(DbElement);
		} else {
			LocalPosition = pos.Offset(fittingdir, mainOffset).Offset(pPointDir, altOffset).WorldToOwner(DbElement);
		}

		IOrientation baseOrientation;
		if (ppoint is null) {
			baseOrientation = OrientationFactory.CreateWithZY(fittingdir, OwningSectionFitting.OwningSection.Direction);
			
		} else if(ppoint.Direction.IsAlmostSameOrOpposite(fittingdir)) {
			baseOrientation = OrientationFactory.CreateWithZY(ppoint.Direction, OwningSectionFitting.OwningSection.Direction);
		} else {
			baseOrientation = OrientationFactory.CreateWithZY(ppoint.Direction, fittingdir);
		}
		
		// The base orientation follows the same rule as DefaultOrientation and is then rotated
		// about its Z axis by the beta angle.
		Orientation = OrientationFactory.CreateWithZY(baseOrientation.Z, baseOrientation.Y.RotateAbout(baseOrientation.Z, betaAngle));
	}

	private IPPoint? GetClosestPPoint()
	{
		var position = Position;

		double smallestEuclieanDistance = double.PositiveInfinity;
		double smallestOrthogonalDistance = double.PositiveInfinity;

		IPPoint? closestPPoint = null;
		
		foreach(var ppoint in Owner.PPoints) {
			var normal = DbElement.GetWorldOrientation(DbAttributeInstance.ORI).Z;
			// Only p-points whose direction equals the subfitting's world Z axis are candidates.
			if (!ppoint.Direction.IsAlmostSame(normal)) continue;

			// Candidates are ranked by squared distance to the plane through the p-point normal to
			// its direction. A candidate within 1.0 of the best is preferred if it lies nearer in
			// straight-line distance, e.g. plane distances 4.0 and 4.5 fall to the closer p-point.
			var distanceToLocation = new Plane(ppoint.Position, ppoint.Direction).DistanceSquared(position);
			if (distanceToLocation < smallestEuclieanDistance) {
				smallestEuclieanDistance = distanceToLocation;
				smallestOrthogonalDistance = position.DistanceSquared(ppoint.Position);
				closestPPoint = ppoint;
			} else if (Math.Abs(distanceToLocation - smallestEuclieanDistance) < 1.0) {
				var orthogonalDistance = position.DistanceSquared(ppoint.Position);
				if (orthogonalDistance < smallestOrthogonalDistance) {
					smallestOrthogonalDistance = orthogonalDistance;
					closestPPoint = ppoint;
				}
			}
		}
		return closestPPoint;
	}
}
