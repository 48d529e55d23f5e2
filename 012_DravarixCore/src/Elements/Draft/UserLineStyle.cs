/*
 * Wraps a line-style library element and maps each property to one database attribute: width, dash
 * pattern, an alternative definition, and a decoration drawn along the line from a glyph or from
 * text. Values are read and written on each access with no caching. The alignment is stored as
 * text and the placement as an integer.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Draft
{
	/// <summary>
	///   Represent a line style library member.<br />
	/// </summary>
	internal class UserLineStyle : DrawingElement, IUserLineStyle
	{
		public UserLineStyle(DbElement dbElement)
			: base(dbElement, DbElementTypeInstance.LINESTYLE)
		{ }

		/// <summary>
		/// Read-only here, because no setter in this class writes LSTYNO.
		/// </summary>
		public int StyleNumber => DbElement.GetInteger(DbAttributeInstance.LSTYNO);

		#region Ltype

		public double LineWidth
		{
			get => DbElement.GetDouble(DbAttributeInstance.LWIDTH);
			set => DbElement.SetAttribute(DbAttributeInstance.LWIDTH, value);
		}

		public string PatternBaseName
		{
			get => DbElement.GetString(DbAttributeInstance.PATNAM);
			set => DbElement.SetAttribute(DbAttributeInstance.PATNAM, value);
		}

		public double[] PatternDefinition
		{
			get => DbElement.GetDoubleArray(DbAttributeInstance.PATDEF);
			set => DbElement.SetAttribute(DbAttributeInstance.PATDEF, value);
		}

		public double PatternRepeat
		{
			get => DbElement.GetDouble(DbAttributeInstance.PATREP);
			set => DbElement.SetAttribute(DbAttributeInstance.PATREP, value);
		}

		public IUserLineStyle AlternativeDefinition
		{
			get => DbElement.GetElement(DbAttributeInstance.ALTDEF).GetOrNull<IUserLineStyle>();
			set => DbElement.SetAttribute(DbAttributeInstance.ALTDEF, value);
		}

		/// <summary>
		/// Unlike the other decoration members, the glyph reference and glyph number are internal,
		/// so only code inside this assembly can read or set them.
		/// </summary>
		internal IElement DecorationGlyphElement
		{
			get => DbElement.GetElement(DbAttributeInstance.GLYREF).GetOrNull<IElement>();
			set => DbElement.SetAttribute(DbAttributeInstance.GLYREF, value);
		}

		internal int DecorationGlyphNumber
		{
			get => DbElement.GetInteger(DbAttributeInstance.GLYNUM);
			set => DbElement.SetAttribute(DbAttributeInstance.GLYNUM, value);
		}

		public string DecorationText
		{
			get => DbElement.GetString(DbAttributeInstance.TXSTRI);
			set => DbElement.SetAttribute(DbAttributeInstance.TXSTRI, value);
		}

		public DraftFont DecorationFont
		{
			// The font is stored as an index. A new DraftFont is built from it on each read, and
			// only its Index is written back.
			get => new DraftFont(DbElement.GetInteger(DbAttributeInstance.FONT));
			set => DbElement.SetAttribute(DbAttributeInstance.FONT, value.Index);
		}

		public VerticalAlignment TextDecorationAlignment
		{
			// The alignment is stored as a string. The getter parses it and the setter writes the
			// PML form from the same helper type, so the two conversions must stay consistent.
			get => VerticalAlignmentFunctions.Parse(DbElement.GetString(DbAttributeInstance.TXALIG));
			set => DbElement.SetAttribute(DbAttributeInstance.TXALIG, VerticalAlignmentFunctions.ToPmlFormat(value));
		}

		public LineDecorationPlacement DecorationPlacement
		{
			// The stored integer is cast straight to the enum, so a number with no matching member
			// still gives a LineDecorationPlacement value without an error.
			get => (LineDecorationPlacement)DbElement.GetInteger(DbAttributeInstance.DECMOD);
			set => DbElement.SetAttribute(DbAttributeInstance.DECMOD, (int)value);
		}

		public double DecorationSize
		{
			get => DbElement.GetDouble(DbAttributeInstance.DECSIZ);
			set => DbElement.SetAttribute(DbAttributeInstance.DECSIZ, value);
		}

		public double DecorationRepeatDistance
		{
			get => DbElement.GetDouble(DbAttributeInstance.DECREP);
			set => DbElement.SetAttribute(DbAttributeInstance.DECREP, value);
		}

		public double DecorationGap
		{
			get => DbElement.GetDouble(DbAttributeInstance.DECGAP);
			set => DbElement.SetAttribute(DbAttributeInstance.DECGAP, value);
		}

		#endregion Ltype
	}
}
