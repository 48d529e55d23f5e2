/*
 * Declares an internal catalogue component that is also an IProfileCatSpec and exposes a
 * structural pointset and a structural geometry set, both as read-only properties.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using System;
using System.Diagnostics.CodeAnalysis;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Catalogue
{
	internal interface IStructuralCatalogueComponent : ICatalogueComponent, ICatSpec, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>, IProfileCatSpec
	{
		IStructuralPointset StructuralPointset { get; }

		IStructuralGeometrySet StructuralGeometrySet { get; }
	}
}
