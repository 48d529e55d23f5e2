/*
 * Declares a framework-like element that creates sub-frameworks; CreateSubFramework takes an
 * optional purpose that defaults to null when the caller omits it.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using System;
using System.Diagnostics.CodeAnalysis;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Design
{
	public interface IFramework : IFrameworkLike, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		ISubFramework CreateSubFramework(string purpose = null);
	}
}
