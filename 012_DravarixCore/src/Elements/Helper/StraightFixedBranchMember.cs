/*
 * Treats a straight fixed branch member as tubing, with its length taken from FITLEN and its
 * direction running from the arrive point to the leave point. CreateAttachmentAt inserts an
 * attachment into the branch at a given position, then orients it and copies the leave tube
 * specification onto it. CreateAncillary hands off to the support.
 */
using System;

using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Supports;
using Aveva.Core.Database;
using Aveva.Core.Graphics;
using Dravarix.Core.Graphics;

namespace Dravarix.Core.Elements.Helper
{
	internal class StraightFixedBranchMember : UnknownBranchMember, IStraightFixedTube
	{
		internal StraightFixedBranchMember(DbElement dbElement, DbElementType dbElementType)
			: base(dbElement, dbElementType) { }

		public double Length => DbElement.GetDouble(DbAttributeInstance.FITLEN);

		public IDirection Direction => new Direction(ArrivePoint.Position, LeavePoint.Position);

		public ITubingCaster Caster => this;

		public IAttachmentPoint CreateAttachmentAt(IPosition position, IDirection preferredZDirection = null)
		{
			if (position == null)
			{
				throw new ArgumentNullException(nameof(position));
			}

			// A position off the line only logs a warning; creation still goes ahead.
			if (!this.AsBoundedLine().Contains(position))
			{
				DravarixLog.Warning("Position lies not exactly on tubing. This might occur due to AVEVA rounding errors at unusual orientations.");
			}

			var point = GetPreviousElementFrom(position).CreateAfter(DbElementTypeInstance.ATTACHMENT).GetOrNull<IAttachmentPoint>();
			point.Position = position;
			var viewOrientation = LeavePoint.Direction;

			// The X axis follows the leave direction, so Z needs a non-parallel direction. A
			// missing or parallel preference falls back to Up, then Orientation.Y, then
			// Orientation.Z.
			if (preferredZDirection == null || preferredZDirection.IsAlmostSameOrOpposite(viewOrientation))
			{
				// Use a direction that is ALMOST parallel, but not SAME or OPPOSITE
				IDirection candidate = Dravarix.Base.Geometry.Direction.Up;
				if (viewOrientation.IsAlmostSameOrOpposite(candidate))
				{
					candidate = Orientation.Y;
				}

				if (viewOrientation.IsAlmostSameOrOpposite(candidate))
				{
					candidate = Orientation.Z;
				}

				point.Orientation = OrientationFactory.CreateWithXZ(viewOrientation, candidate);
			}
			else
			{
				point.Orientation = OrientationFactory.CreateWithXZ(viewOrientation, preferredZDirection);
			}

			point.FinishCreation();
			// The leave tube specification is copied only after FinishCreation.
			point.LeaveTubeCatSpec = LeaveTubeCatSpec;

			return point;
		}

		private DbElement GetPreviousElementFrom(IPosition position)
		{
			var centerLine = this.AsUnboundedLine();
			var bestDistanceSq = centerLine.Start.DistanceSquared(position);

			var candidate = DbElement;

			// Walks the following members up to the next tubing member and keeps the last one
			// whose projection lies no farther from the line start than the position does. For
			// example, with the position 100 from the start and members at 40, 80 and 120, the
			// result is the member at 80.
			for(var member = NextOrNull; member != null && !(member is ITubing); member = member.NextOrNull)
			{
				var absoluteNearestPoint = centerLine.NearestPointTo(member.Position);
				var nearestPointDistSq = centerLine.Start.DistanceSquared(absoluteNearestPoint);
				if (nearestPointDistSq > bestDistanceSq)
				{
					break;
				}

				candidate = DbElement.GetElement(member.RefNo);
			}

			return candidate;
		}

		public IAncillary CreateAncillary(ISuppo suppo, IPosition position, IDirection preferredZDirection = null)
		{
			return suppo.CreateAncillary(this, position, preferredZDirection);
		}
	}
}
