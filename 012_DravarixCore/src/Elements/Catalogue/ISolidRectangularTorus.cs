/*
 * Declares a rectangular torus geometry element with AAxis, BAxis, Diameter and Height as
 * read-only ExpressionString values, the same three members as ISolidCircularTorus plus Height.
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
	public interface ISolidRectangularTorus : IGeometryElement, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		ExpressionString AAxis { get; }

		ExpressionString BAxis { get; }

		ExpressionString Diameter { get; }

		ExpressionString Height { get; }
	}
}
