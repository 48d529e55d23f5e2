/*
 * Declares a read-only element carrying three strings, XText, YText and ZText, exposed through
 * getters only alongside the shared add-in element and equality interfaces.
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
	public interface IMaterialText : IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		string XText { get; }

		string YText { get; }

		string ZText { get; }
	}
}
