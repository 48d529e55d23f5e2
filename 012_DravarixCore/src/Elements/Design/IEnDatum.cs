/*
 * Declares an element with a read-only ISectionLike Owner and IPrimaryJointLike Fixing, and
 * settable OwnerReference, PositioningLine, HangerInternalCachePosition, ProportionalDistance and
 * ZDistance. OwnerReference has the same type as Owner but can be set.
 * CreatePrimaryJointLikeFixing returns an IPrimaryJointLike, the same type that Fixing has.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Core.Utils;
using System;
using System.Diagnostics.CodeAnalysis;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Design
{
	public interface IEnDatum : IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		ISectionLike Owner { get; }

		IPrimaryJointLike Fixing { get; }

		ISectionLike OwnerReference { get; set; }

		Dravarix.Base.Catalog.Elements.Helper.IPLine PositioningLine { get; set; }

		IPosition HangerInternalCachePosition { get; set; }

		double ProportionalDistance { get; set; }

		double ZDistance { get; set; }

		IPrimaryJointLike CreatePrimaryJointLikeFixing();
	}
}
