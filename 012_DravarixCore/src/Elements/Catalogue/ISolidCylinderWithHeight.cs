/*
 * Declares a cylinder geometry element sized by a BottomDistance plus a Height, rather than the
 * BottomDistance and TopDistance pair used by ISolidCylinderWithTop; all four members are
 * read-only ExpressionString values.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;
using System;
using System.Diagnostics.CodeAnalysis;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Catalogue
{
	public interface ISolidCylinderWithHeight : IGeometryElement, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		ExpressionString Axis { get; }

		ExpressionString Diameter { get; }

		ExpressionString BottomDistance { get; }

		ExpressionString Height { get; }
	}
}
