/*
 * Declares a revolution geometry element given by AAxis, BAxis, X, Y, Z and an Angle as
 * ExpressionString values, plus a VertexLoop; it matches ISolidExtrusion except that Angle takes
 * the place of Height.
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
	public interface ISolidRevolution : IGeometryElement, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		ExpressionString AAxis { get; }

		ExpressionString BAxis { get; }

		ExpressionString X { get; }

		ExpressionString Y { get; }

		ExpressionString Z { get; }

		ExpressionString Angle { get; }

		ISolidVertexLoop VertexLoop { get; }
	}
}
