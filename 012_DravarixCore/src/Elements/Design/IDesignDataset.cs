/*
 * Declares a design dataset whose read-only Members are IDesignData items, which in turn expose an
 * Owner of this type, together with read-only Description and Purpose strings.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Design
{
	public interface IDesignDataset : IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		IEnumerable<IDesignData> Members { get; }

		string Description { get; }

		string Purpose { get; }
	}
}
