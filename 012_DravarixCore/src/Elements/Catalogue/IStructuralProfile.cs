/*
 * Declares a structural profile geometry element defined by a YAxis and a read-only sequence of
 * IStructuralProfileVertex items, rather than the fixed dimension members the annulus and
 * rectangle contracts use.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Catalogue
{
	public interface IStructuralProfile : IStructuralGeometryElement, IGeometryElement, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		ExpressionString YAxis { get; }

		IEnumerable<IStructuralProfileVertex> Vertices { get; }
	}
}
