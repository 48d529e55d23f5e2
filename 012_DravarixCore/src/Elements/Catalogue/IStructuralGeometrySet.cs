/*
 * Declares an internal catalogue component set whose read-only Members are
 * IStructuralGeometryElement items, the type extended by the annulus, profile and rectangle
 * contracts.
 */
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;
using System;
using System.Collections.Generic;
using static Dravarix.Core.App.Addin;

namespace Dravarix.Core.Elements.Catalogue
{
	internal interface IStructuralGeometrySet : ICatalogueComponentSet, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		IEnumerable<IStructuralGeometryElement> Members { get; }
	}
}
