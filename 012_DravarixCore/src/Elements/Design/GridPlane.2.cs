/*
 * Declares a grid plane and its owner. IGridPlane points to an IGridPlaneOwner, which in turn
 * points to an IReferenceGrid, so navigation runs from plane to owner to reference grid. A plane's
 * Visible and Label can be changed, while its Level is read-only.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;
using System;
using System.Diagnostics.CodeAnalysis;
using GridAxisCode = Dravarix.Core.Attributes.GridAxisCode;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Design
{
	public interface IGridPlane : IOrientedElement, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>, Dravarix.Base.Addin.Elements.IAddinOrientedElement
	{
		IGridPlaneOwner Owner { get; }

		bool Visible { get; set; }

		string Label { get; set; }

		DrawingLevelRange Level { get; }
	}

	public interface IGridPlaneOwner : IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		IReferenceGrid Owner { get; }

		/// <summary>
		/// MeasurementAxis uses the GridAxisCode from Dravarix.Core.Attributes, as fixed by the
		/// using alias in this file.
		/// </summary>
		GridAxisCode MeasurementAxis { get; set; }
	}
}
