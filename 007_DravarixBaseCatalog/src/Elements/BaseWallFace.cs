/*
 * Abstract base for wall faces. It holds the owning add-in element and rejects null, and leaves
 * the plane, containment, nearest-point and size tests to subclasses.
 */
using System;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Elements
{
	public abstract class BaseWallFace : IWallFace
	{
		protected BaseWallFace(IAddinElement element)
		{
			Element = element ?? throw new ArgumentNullException(nameof (element));
		}

		public IAddinElement Element { get; }

		public abstract IOrientedPlane Plane { get; }

		public abstract bool Contains(IXYPosition pointOnPlane);

		public abstract IPosition GetNearestPointTo(IPosition position);

		public abstract bool IsSmall(double diameter, out IPosition smallFaceCenter);
	}
}
