/*
 * Wraps a branch member of any element type and reads or writes its material-list, tube and
 * insulation attributes directly on the database element. Owner, NextOrNull and PreviousOrNull
 * hide the base members and cast their results with explicit casts, so a neighbour of another type
 * raises an invalid cast. GetNextTubingOrNull walks forward through NextOrNull, and GetNextTubing
 * adds an exception when that walk finds nothing.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Supports;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Elements.Helper
{
	internal class UnknownBranchMember: RoutedElement, IBranchMember
	{
		public UnknownBranchMember(DbElement element) : this(element, element.GetElementType())
		{
		}
		public UnknownBranchMember(DbElement element, DbElementType expectedType) : base(element, expectedType)
		{
		}

		public new IBranch? Owner => (IBranch?)base.Owner;
		public new IBranchMember? NextOrNull => (IBranchMember?)base.NextOrNull;
		public new IBranchMember? PreviousOrNull => (IBranchMember?)base.PreviousOrNull;
		public IEnumerable<ICatSpec> AdditionalItems
		{
			// Each MTOR reference is mapped to an ICatSpec or to null, and null entries stay in
			// the sequence.
			get => DbElement.GetElementArray(DbAttributeInstance.MTOR).Select(element => AvevaElementFactory.GetOrNull<ICatSpec>(element));
			set
			{
				// Assigning null clears the list by writing an empty array to MTOR.
				if (value == null)
					value = Enumerable.Empty<ICatSpec>();
				// Unusable items are dropped, and each remaining item is turned back into its
				// database element through its reference number.
				var dbElements = value.Where(element => element.IsUsable())
									  .Select(element => DbElement.GetElement(element!.RefNo))
									  .ToArray();
				DbElement.SetAttribute(DbAttributeInstance.MTOR, dbElements);
			}
		}

		public virtual ICatSpec? LeaveTubeCatSpec
		{
			get => DbElement.GetElement<ICatSpec>(DbAttributeInstance.LSTU);
			set => DbElement.SetAttribute(DbAttributeInstance.LSTU, value);
		}

		public virtual double InsulationThickness
		{
			get => DbElement.GetDouble(DbAttributeInstance.INTHK);
		}

		public MaterialListMode ComponentMaterialListMode
		{
			get => MaterialListModeExtensions.Parse(DbElement.GetString(DbAttributeInstance.MTOC));
			set => DbElement.SetAttribute(DbAttributeInstance.MTOC, value.ToPmlFormat());
		}
		public MaterialListMode LeaveTubeMaterialListMode
		{
			get => MaterialListModeExtensions.Parse(DbElement.GetString(DbAttributeInstance.MTOT));
			set => DbElement.SetAttribute(DbAttributeInstance.MTOT, value.ToPmlFormat());
		}

		public virtual IEnumerable<IAncillary> ConnectedAncillaries
		{
			get
			{
				// Any failure while reading SUPRFA yields an empty sequence instead of an
				// exception.
				try
				{
					return DbElement.GetElementArray<IAncillary>(DbAttributeInstance.SUPRFA);
				}
				catch
				{
					return Enumerable.Empty<IAncillary>();
				}
			}
		}
		public ITubing? GetNextTubingOrNull()
		{
			// Returns the first ITubing after this member, or null when the chain ends first.
			for (var element = this.NextOrNull; element is not null; element = element.NextOrNull)
				if (element is ITubing tubing)
					return tubing;
			return null;
		}

		public ITubing GetNextTubing() => GetNextTubingOrNull() ?? throw new InvalidOperationException($"No tubing found for {this}");
	}
}
