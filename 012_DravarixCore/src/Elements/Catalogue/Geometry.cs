/*
 * Defines the shared geometry element contract, a set of positive geometry members, the
 * obstruction levels and the flags for negative geometry. Every geometry element carries an
 * obstruction, a centre-line flag, visibility and a drawing level range, and
 * INegativeGeometryElement adds an AppliesTo flags value.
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
	public interface IGeometryElement : IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		Obstruction Obstruction { get; }

		bool CenterLineFlag { get; }

		bool Visible { get; }

		DrawingLevelRange Level { get; }
	}

	public interface IGeometrySet : ICatalogueComponentSet, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		IEnumerable<IPositiveGeometryElement> Members { get; }
	}

	/// <summary>
	/// Flag values combine bitwise, so RemoveFromSelf | RemoveFromAttached gives 4 + 1 = 5, and
	/// None (0) means no flag is set; test single bits with HasFlag or a mask rather than equality.
	/// </summary>
	[SuppressMessage("Design", "CA1008:Las enumeraciones deben tener valores cero", Justification = "<Pendiente>")]
	[SuppressMessage("Usage", "CA1069:Se repiten los valores de las enumeraciones", Justification = "<Pendiente>")]
	[Flags]
	public enum NegativeApplicant
	{
		None = 0,
		RemoveFromSelf = 4,
		RemoveFromOwner = 2,
		RemoveFromAttached = 1
	}

	/// <summary>
	/// Values are implicit, so None = 0, Soft = 1 and Hard = 2; reordering the members changes the
	/// stored numbers.
	/// </summary>
	public enum Obstruction
	{
		None,
		Soft,
		Hard
	}

	public interface INegativeGeometryElement : IGeometryElement, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		NegativeApplicant AppliesTo { get; }
	}
}
