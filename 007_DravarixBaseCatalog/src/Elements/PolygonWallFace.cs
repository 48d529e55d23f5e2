/*
 * Wall face whose outline is a polygon in the 2D coordinates of its plane; subclasses supply the
 * plane and the vertices.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Elements
{
	public abstract class PolygonWallFace : BaseWallFace
	{
		protected PolygonWallFace(IAddinElement element)
      : base(element)
		{
		}

		protected abstract IEnumerable<IXYPosition> PolygonVertices { get; }

		public override IPosition GetNearestPointTo(IPosition position)
		{
			if (position == null) throw new ArgumentNullException(nameof (position));
			return Plane.NearestPointTo(position);
		}

		public override bool Contains(IXYPosition pointOnPlane)
		{
			if (pointOnPlane == null) throw new ArgumentNullException(nameof (pointOnPlane));
			// A tolerance of 0.0001 also accepts points whose signed distance is slightly above
			// zero.
			return Polygons.SignedDistance(PolygonVertices, pointOnPlane) <= 0.0001;
		}

		public override bool IsSmall(double diameter, out IPosition smallFaceCenter)
		{
			Rectangle rect;
			// The face counts as small only when both bounding box sides fit within the diameter.
			// For example, a 0.3 by 0.5 box with diameter 0.4 is not small. If no box can be
			// formed, the face is not small either.
			if (Polygons.BoundingBox(PolygonVertices, out rect) && rect.Width <= diameter && rect.Height <= diameter)
			{
				smallFaceCenter = Plane.GetPosition(rect.Center);
				return true;
			}
			smallFaceCenter = (IPosition) null;
			return false;
		}
	}
}
