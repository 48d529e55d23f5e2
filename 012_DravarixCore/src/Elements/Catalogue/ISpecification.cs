/*
 * Declares a specification element, an ISpcoSeleOwner like ISelector, with a read-only Description
 * and a Purpose string that callers may also set.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Catalogue
{
	public interface ISpecification : ISpcoSeleOwner, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		string Description { get; }

		string Purpose { get; set; }
	}
}
