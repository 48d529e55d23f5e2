/*
 * Maps a before/after dimension point onto its host attributes: the referenced element, a p-point
 * number and a relative ordering.
 */
using Dravarix.Core.Attributes;
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Aveva.Core.Geometry;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Draft
{
	internal class BeforeAfterDimensionPoint : DimensionPoint, IBeforeAfterDimensionPoint
	{
		internal BeforeAfterDimensionPoint(DbElement element)
			: base(element, DbElementTypeInstance.DPBA)
		{
		}

		public IElement Element
		{
			get => DbElement.GetElement<IElement>(DbAttributeInstance.DDNM);

			set => DbElement.SetAttribute(DbAttributeInstance.DDNM, value);
		}

		public int PPointNumber
		{
			get => DbElement.GetInteger(DbAttributeInstance.NPPT);

			set => DbElement.SetAttribute(DbAttributeInstance.NPPT, value);
		}

		public DirectedOrdering RelativePosition
		{
			get => DirectedOrderingFunctions.Parse(DbElement.GetString(DbAttributeInstance.BAIN));
			// Unlike the other setters, the ordering is written as command text in its PML form,
			// with this element made current. The getter parses BAIN back into the enum.
			set => CurrentElement.WithInternalCurrentElement(this, "bain " + DirectedOrderingFunctions.ToPmlFormat(value));
		}
	}
}
