/*
 * Declares an attachment point whose only declared member is the settable BreaksTubings flag;
 * every other member comes from its long base list. That list includes IBranchMember, so an
 * attachment point can appear wherever a branch member is expected, for example as
 * IBranch.FirstMemberOrNull.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;
using System;
using System.Diagnostics.CodeAnalysis;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Design
{
	public interface IAttachmentPoint : IPipeAttaLike, IAttaLike, IOrientedElement, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>, Dravarix.Base.Addin.Elements.IAddinOrientedElement, Dravarix.Base.Catalog.Elements.IAddinAttaElement, Dravarix.Base.Catalog.Elements.IAddinDesignElement, Dravarix.Core.Elements.Helper.IRoutedElement, Dravarix.Core.Elements.Helper.ICatalogueDefinedElement, Dravarix.Core.Elements.Helper.IBranchMember, ITubingCaster
	{
		bool BreaksTubings { get; set; }
	}
}
