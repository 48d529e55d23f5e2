/*
 * Abstract base for dimension point elements that maps dimension line, projection line and text
 * settings onto host attributes. Colours and line styles are stored as integer indices and wrapped
 * in IndexedColor or LineStyle on read. Texts are stored as strings and wrapped unparsed through
 * AvevaFormatString.Raw. Concrete subclasses pass their own element type to the constructor.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Utils;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Draft
{
	internal abstract class DimensionPoint : Element, IDimensionPoint
	{
		/// <summary>
		/// expectedType is forwarded to Element, so each subclass binds to its own database type.
		/// </summary>
		protected DimensionPoint(DbElement element, DbElementType expectedType)
			: base(element, expectedType)
		{
		}

		public IndexedColor DimensionLineColor
		{
			get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.DLCOLO));
			set => DbElement.SetAttribute(DbAttributeInstance.DLCOLO, value.Index);
		}

		public LineStyle DimensionLineStyle
		{
			get => new LineStyle(DbElement.GetInteger(DbAttributeInstance.DLSTYL));
			set => DbElement.SetAttribute(DbAttributeInstance.DLSTYL, value.Index);
		}

		public AvevaFormatString DimensionText
		{
			get => AvevaFormatString.Raw(DbElement.GetString(DbAttributeInstance.DMTX));
			// A null format string writes a null value through the null-conditional access.
			// ProjectionLineText behaves the same way.
			set => DbElement.SetAttribute(DbAttributeInstance.DMTX, value?.String);
		}

		public IndexedColor DimensionTextColor
		{
			get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.DTCOLO));
			set => DbElement.SetAttribute(DbAttributeInstance.DTCOLO, value.Index);
		}

		/// <summary>
		/// Overshoot and ProjectionLineClearance are plain doubles with no range checks here.
		/// </summary>
		public double Overshoot
		{
			get => DbElement.GetDouble(DbAttributeInstance.OSHT);
			set => DbElement.SetAttribute(DbAttributeInstance.OSHT, value);
		}

		public double ProjectionLineClearance
		{
			get => DbElement.GetDouble(DbAttributeInstance.PLCL);
			set => DbElement.SetAttribute(DbAttributeInstance.PLCL, value);
		}

		public IndexedColor ProjectionLineColor
		{
			get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.PLCOLO));
			set => DbElement.SetAttribute(DbAttributeInstance.PLCOLO, value.Index);
		}

		public LineStyle ProjectionLineStyle
		{
			get => new LineStyle(DbElement.GetInteger(DbAttributeInstance.PLSTYL));
			set => DbElement.SetAttribute(DbAttributeInstance.PLSTYL, value.Index);
		}

		public AvevaFormatString ProjectionLineText
		{
			get => AvevaFormatString.Raw(DbElement.GetString(DbAttributeInstance.PLTX));
			set => DbElement.SetAttribute(DbAttributeInstance.PLTX, value?.String);
		}

		public IndexedColor ProjectionLineTextColor
		{
			get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.PTCOLO));
			set => DbElement.SetAttribute(DbAttributeInstance.PTCOLO, value.Index);
		}
	}
}
