/*
 * Declares a branch as a routing owner with read-only Head and Tail end points, an insulation
 * thickness, a settable material list mode for the head tube, a first member and its connected
 * ancillaries. ConnectedAncillaries is an IEnumerable, so it can be read but not changed through
 * this contract.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Design
{
	public interface IBranch : IRoutingOwner, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>, IAvevaRoutingDeputy, Dravarix.Base.Catalog.Elements.IRoutingDeputy, ITubingCaster
	{
		IEndPoint Head { get; }

		IEndPoint Tail { get; }

		double InsulationThickness { get; }

		MaterialListMode HeadTubeMaterialListMode { get; set; }

		IBranchMember FirstMemberOrNull { get; }

		IEnumerable<IAncillary> ConnectedAncillaries { get; }
	}
}
