/*
 * Declares a catalogue component as an ICatSpec that also exposes
 * DependendSpecificationComponents, a read-only IEnumerable of ICatSpec, so callers can enumerate
 * it but not modify it through this interface.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Catalogue
{
	public interface ICatalogueComponent : ICatSpec, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		IEnumerable<ICatSpec> DependendSpecificationComponents { get; }
	}
}
