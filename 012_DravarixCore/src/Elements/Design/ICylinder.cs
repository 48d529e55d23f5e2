/*
 * Declares an oriented cylinder element whose Diameter and Height are settable doubles, in
 * contrast to the read-only ExpressionString values of the catalogue cylinder contracts.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;
using System;
using System.Diagnostics.CodeAnalysis;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Design
{
	public interface ICylinder : IOrientedElement, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>, Dravarix.Base.Addin.Elements.IAddinOrientedElement
	{
		double Diameter { get; set; }

		double Height { get; set; }
	}
}
