/*
 * Wraps drawing-database elements as typed objects (drawings, drawlists and their libraries,
 * ellipses, general labels, hatch patterns and rulesets, libraries, linear dimensions and
 * multiline text). Each class hands its DbElement and an element type to a base constructor, and
 * most properties read or write one database attribute through DbElement, turning integers into
 * LineStyle, IndexedColor or DraftFont and strings into enums through Parse functions. Child
 * elements are made by CreateAsLastMember, which appends them after the existing members.
 * Justification, alignment and dimension terminators are written by running a command with the
 * element made current through CurrentElement.WithInternalCurrentElement, not by SetAttribute. The
 * static extension class builds on ILinearDimension to add dimension points from p-points or
 * p-lines and to set four colors at once.
 */
using Dravarix.Base.Addin.Elements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.PPoint;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Draft
{
	/// <summary>
	/// Drawing-level settings: references to a drawlist and a representation ruleset, a font,
	/// read-only line styles and terminators, and factories that append sheets and libraries as
	/// members.
	/// </summary>
	internal class Drawing : Element, IDrawing
	{

		internal Drawing(global::Aveva.Core.Database.DbElement element) : base(element, global::Aveva.Core.Database.DbElementTypeInstance.DRWG)
		{

		}

		/// <summary>
		/// Hides the base Owner with a narrower type; the cast throws InvalidCastException if the
		/// owner does not implement IRegistry.
		/// </summary>
		public new IRegistry Owner => (IRegistry)base.Owner;

		public IDrawlist Drawlist
		{
			// IDLN holds an element reference, so the getter resolves it to an IDrawlist and the
			// setter stores the reference.
			get => DbElement.GetElement<IDrawlist>(global::Aveva.Core.Database.DbAttributeInstance.IDLN);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.IDLN, value);
		}

		public DraftFont Font
		{
			// The font is stored as an integer index; each read wraps it in a new DraftFont, and
			// the setter writes back only its Index.
			get => new DraftFont(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.FONT));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.FONT, value.Index);
		}

		/// <summary>
		/// Gets or sets the <see cref="IRepresentationRuleset"/> associated with this object.
		/// </summary>
		public IRepresentationRuleset RepresentationRuleset
		{
			get => DbElement.GetElement<IRepresentationRuleset>(global::Aveva.Core.Database.DbAttributeInstance.RRSF);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.RRSF, value);
		}


		/// <summary>
		/// Read-only here; the DTER string is turned into a code by
		/// DimensionTerminatorCodeFunctions.Parse.
		/// </summary>
		public DimensionTerminatorCode DimensionLineTerminators => DimensionTerminatorCodeFunctions.Parse(DbElement.GetString(global::Aveva.Core.Database.DbAttributeInstance.DTER));

		/// <summary>
		/// These line-style properties are read-only on a drawing; each read builds a new LineStyle
		/// from the stored integer index.
		/// </summary>
		public LineStyle LeaderLineStyle => new LineStyle(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.LLSTYL));

		public LineStyle LabelFrameStyle => new LineStyle(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.LFSTYL));

		public LineStyle NoteLineStyle => new LineStyle(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.NLSTYL));

		public LineStyle DimensionLineStyle => new LineStyle(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.DLSTYL));

		public LineStyle ProjectionLineStyle => new LineStyle(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.PLSTYL));

		/// <summary>
		/// Each call appends one more SHEET, so two calls give two sheets in call order.
		/// </summary>
		public ISheet CreateSheet() => CreateAsLastMember<ISheet>(global::Aveva.Core.Database.DbElementTypeInstance.SHEET);

		public ILibrary CreateLibrary() => CreateAsLastMember<ILibrary>(global::Aveva.Core.Database.DbElementTypeInstance.LIBY);
	}

	/// <summary>
	/// A drawlist's members are entries; each add or remove method appends one ADDENTRY or REMENTRY
	/// member, so entries sit in the order the calls were made.
	/// </summary>
	internal class Drawlist : Element, IDrawlist
	{

		internal Drawlist(global::Aveva.Core.Database.DbElement element) : base(element, global::Aveva.Core.Database.DbElementTypeInstance.IDLIST)
		{

		}

		public new IDrawlistLibrary Owner => (IDrawlistLibrary)base.Owner;

		/// <summary>
		/// Cast is lazy: a member that does not implement IEntry throws InvalidCastException only
		/// when enumeration reaches it.
		/// </summary>
		public IEnumerable<IEntry> Members => Enumerable.Cast<IEntry>(base.Members);

		public string Function
		{
			get => DbElement.GetString(global::Aveva.Core.Database.DbAttributeInstance.FUNC);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.FUNC, value);
		}


		public IAddEntry AddEntry(IElement element)
		{
			// The entry is created before the element is checked, so an unusable element still
			// leaves an ADDENTRY member behind, returned with neither Criteria nor IdEntry set.
			IAddEntry entry = CreateAsLastMember<IAddEntry>(global::Aveva.Core.Database.DbElementTypeInstance.ADDENTRY);
			if (element.IsUsable()) 
			{
				// Tubing is added through a criteria expression built from its name, while any
				// other usable element is stored as a direct IdEntry reference.
				if (element is ITubing tubing)
				{
					entry.Criteria = new ExpressionString(tubing.Name);
				} else {
					entry.IdEntry = element;
				}
			}
			return entry;
		}

		public IAddEntry AddEntries(ExpressionString criteria)
		{
			// The criteria expression is stored as given; nothing here checks it.
			IAddEntry entry = CreateAsLastMember<IAddEntry>(global::Aveva.Core.Database.DbElementTypeInstance.ADDENTRY);
			entry.Criteria = criteria;
			return entry;
		}

		public IRemoveEntry RemoveEntry(IElement element)
		{
			// As in AddEntry, the REMENTRY is created even when the element is unusable; tubing
			// has no criteria branch here, so every usable element is stored by IdEntry.
			IRemoveEntry entry = CreateAsLastMember<IRemoveEntry>(global::Aveva.Core.Database.DbElementTypeInstance.REMENTRY);
			if (element.IsUsable())
			{
				entry.IdEntry = element;
			}
			return entry;
		}

		public IRemoveEntry RemoveEntries(ExpressionString criteria)
		{
			IRemoveEntry entry = CreateAsLastMember<IRemoveEntry>(global::Aveva.Core.Database.DbElementTypeInstance.REMENTRY);
			entry.Criteria = criteria;
			return entry;
		}
	}

	/// <summary>
	/// Holds drawlists; CreateDrawlist appends a new IDLIST after the existing members.
	/// </summary>
	internal class DrawlistLibrary : Element, IDrawlistLibrary
	{

		internal DrawlistLibrary(global::Aveva.Core.Database.DbElement element) : base(element, global::Aveva.Core.Database.DbElementTypeInstance.DLLB)
		{

		}

		public new ILibrary Owner => (ILibrary)base.Owner;

		/// <summary>
		/// Enumerable.Cast throws InvalidCastException when it reaches a member that does not
		/// implement IDrawlist.
		/// </summary>
		public IEnumerable<IDrawlist> Members => Enumerable.Cast<IDrawlist>(base.Members);

		public IDrawlist CreateDrawlist() => CreateAsLastMember<IDrawlist>(global::Aveva.Core.Database.DbElementTypeInstance.IDLIST);
	}

	internal class Ellipse : SimpleShapeElement, IEllipse
	{

		internal Ellipse(global::Aveva.Core.Database.DbElement element) : base(element, global::Aveva.Core.Database.DbElementTypeInstance.ELLIPSE) 
		{

		}

		/// <summary>
		/// Explicit interface implementation: through IEllipse the origin code is seen as
		/// EllipseShapeAnchor, converted by cast to and from the base ShapeAnchor, while through
		/// the class the base property stays visible.
		/// </summary>
		EllipseShapeAnchor IEllipse.OriginCode { 
			get => (EllipseShapeAnchor)base.OriginCode;
			set => base.OriginCode = (ShapeAnchor) value; 
		}

		/// <summary>
		/// Width and Height map straight to XLEN and YLEN with no range check.
		/// </summary>
		public double Width { get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.XLEN); set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.XLEN, value); }
		public double Height { get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.YLEN); set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.YLEN, value); }
	}

	/// <summary>
	/// A label on a view layer, with its own text, frame, leader line and placement settings.
	/// </summary>
	internal class GeneralLabel : Helper.AbstractLabel, IGeneralLabel
	{

		internal GeneralLabel(global::Aveva.Core.Database.DbElement element) : base(element, global::Aveva.Core.Database.DbElementTypeInstance.GLABEL)
		{

		}

		public new IViewLayer Owner => (IViewLayer)base.Owner;

		public double Angle 
		{ 
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.ADEG);
			// Only the setter reduces the angle: 450 is stored as 90 and 720 as 0, while -30 stays
			// -30 because the C# remainder keeps the dividend's sign. The getter returns the
			// stored value unchanged.
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.ADEG, value % 360);
		}

		/// <summary>
		/// OSET and XYPS are separate attributes; setting one does not change the other.
		/// </summary>
		public bool UseRelativePosition
		{
			get => DbElement.GetBool(global::Aveva.Core.Database.DbAttributeInstance.OSET);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.OSET, value);
		}

		public IXYPosition OffsetOrPosition 
		{ 
			get {
				// XYPS is read as a double array whose first two entries are X and Y; an array
				// shorter than two throws IndexOutOfRangeException.
				double[] p = DbElement.GetDoubleArray(global::Aveva.Core.Database.DbAttributeInstance.XYPS);
				return XYPositionExtensions.Create(p[0], p[1]); 
			}
			// Writes exactly two values, X then Y.
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.XYPS, new[] { value.X, value.Y }); 
		}

		public IAddinElement Element
		{
			get => DbElement.GetElement<IAddinElement>(global::Aveva.Core.Database.DbAttributeInstance.DDNM);
			// The value is passed on with an as-cast, so a value that does not implement IElement
			// is passed as null.
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.DDNM, value as IElement);
		}

		/// <summary>
		/// PKEY and PKDI are plain string and double attributes with no link checked here to the
		/// Element reference.
		/// </summary>
		public string PLineName
		{
			get => DbElement.GetString(global::Aveva.Core.Database.DbAttributeInstance.PKEY);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.PKEY, value);
		}

		public double ProportionalDistance
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.PKDI);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.PKDI, value);
		}

		public double BoxGap
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.GBOX);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.GBOX, value);
		}

		public bool ShowFrame 
		{ 
			get => DbElement.GetBool(global::Aveva.Core.Database.DbAttributeInstance.LFRA); 
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.LFRA, value);
		}

		public bool ShowLeaderLine
		{
			get => DbElement.GetBool(global::Aveva.Core.Database.DbAttributeInstance.LLEA);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.LLEA, value);
		}

		public AvevaFormatString Text
		{
			// Raw wraps the stored string as it is; the setter uses ?. so a null value passes null
			// to SetAttribute.
			get => AvevaFormatString.Raw(DbElement.GetString(global::Aveva.Core.Database.DbAttributeInstance.BTEX));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.BTEX, value?.String);
		}

		public double CharacterHeight
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.CHEI);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.CHEI, value);
		}

		public double LineSpacingFactor
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.LSPA);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.LSPA, value);
		}

		public double CharacterSpacingFactor
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.CSPA);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.CSPA, value);
		}

		public TextJustification Justification
		{
			get => TextJustificationFunctions.Parse(DbElement.GetString(global::Aveva.Core.Database.DbAttributeInstance.JUST));
			// The getter parses JUST, but the setter runs a command with this label made current,
			// using the keyword from ToPmlFormat.
			set => CurrentElement.WithInternalCurrentElement(this, $"just {value.ToPmlFormat()}");
		}
		

		public MultilineVerticalAlignment Alignment
		{
			get => MultilineVerticalAlignmentFunctions.Parse(DbElement.GetString(global::Aveva.Core.Database.DbAttributeInstance.ALIGN));
			// Alignment follows the same pattern: ALIGN is parsed on read, and a write runs an
			// align command with this element current.
			set => CurrentElement.WithInternalCurrentElement(this, $"align {value.ToPmlFormat()}");
		}
	}

	/// <summary>
	/// Hatch lines of a user fill style: angle, separation, offset, line style and the pattern
	/// offset and advance, each a direct attribute. Its constructor is public, while the other
	/// classes here have internal ones.
	/// </summary>
	internal class HatchPattern : Element, IHatchPattern
	{

		public HatchPattern(global::Aveva.Core.Database.DbElement dbElement) : base(dbElement, global::Aveva.Core.Database.DbElementTypeInstance.HPATTERN)
		{

		}

		public new IUserFillStyle Owner => (IUserFillStyle)base.Owner;

		public double Angle {
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.HANGLE);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.HANGLE, value);
		}

		public double Separation
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.HSEPAR);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.HSEPAR, value);
		}

		public double Offset
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.HOFFSE);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.HOFFSE, value);
		}

		public LineStyle LineStyle
		{
			get => new LineStyle(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.HLSTYL));
			// Only the line style's Index is stored; a read returns a new LineStyle from that
			// index.
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.HLSTYL, value.Index);
		}

		public double LinePatternOffset
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.PATOFF);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.PATOFF, value);
		}

		public double LinePatternAdvance
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.PATADV);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.PATADV, value);
		}

	}

	/// <summary>
	/// Binds an HRST element to its interface and adds no members of its own.
	/// </summary>
	internal class HatchRuleset : Element, IHatchRuleset
	{

		internal HatchRuleset(global::Aveva.Core.Database.DbElement element) : base(element, global::Aveva.Core.Database.DbElementTypeInstance.HRST)
		{

		}
	}

	/// <summary>
	/// Builds on DrawingElement to add a font, a position format and factories for drawlist, plane
	/// and representation libraries, each appended as the last member.
	/// </summary>
	internal class Library : Helper.DrawingElement, ILibrary
	{

		internal Library(global::Aveva.Core.Database.DbElement element) : base(element, global::Aveva.Core.Database.DbElementTypeInstance.LIBY)
		{

		}

		public DraftFont Font
		{
			get => new DraftFont(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.FONT));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.FONT, value.Index);
		}

		public PositionFormat PositionFormat
		{
			// Round-trips through a string: read by PositionFormatExtensions.Parse, written as the
			// ToPmlFormat keyword.
			get => PositionFormatExtensions.Parse(DbElement.GetString(global::Aveva.Core.Database.DbAttributeInstance.POSFOR));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.POSFOR, value.ToPmlFormat());
		}

		public IDrawlistLibrary CreateDrawlistLibrary() => CreateAsLastMember<IDrawlistLibrary>(global::Aveva.Core.Database.DbElementTypeInstance.DLLB);

		public IPlaneLibrary CreatePlaneLibrary() => CreateAsLastMember<IPlaneLibrary>(global::Aveva.Core.Database.DbElementTypeInstance.PLLB);

		public IRepresentationLibrary CreateRepresentationLibrary() => CreateAsLastMember<IRepresentationLibrary>(global::Aveva.Core.Database.DbElementTypeInstance.RPLB);
	}

	/// <summary>
	/// Helpers over ILinearDimension that call its AddDimensionPoint(IElement) first and then fill
	/// in the p-point or p-line on the returned point.
	/// </summary>
	public static class LinearDimensionExtensions
	{

		public static IPPointDimensionPoint AddDimensionPoint(this ILinearDimension ldim, IPPoint point)
		{
			// The dimension point refers to the p-point's owner element, and Number picks the
			// p-point on it.
			IPPointDimensionPoint res = ldim.AddDimensionPoint(point.Owner);
			res.PPointNumber = point.Number;
			return res;
		}

		public static IPPointDimensionPoint AddDimensionPoint(this ILinearDimension ldim, IPLine line)
		{
			// The p-line's owner is passed with an as-cast, so a non-IElement owner is passed as
			// null; the p-line is then chosen by its PLineId.
			IPPointDimensionPoint res = ldim.AddDimensionPoint(line.Owner as IElement);
			res.PLineName = line.Identifier.PLineId;
			return res;
		}

		public static IPPointDimensionPoint AddDimensionPoint(this ILinearDimension ldim, IPLine line, double relativePosition)
		{
			IPPointDimensionPoint res = ldim.AddDimensionPoint(line.Owner as IElement);
			res.PLineName = line.Identifier.PLineId;
			// relativePosition is stored as ProportionalDistance with no range check.
			res.ProportionalDistance = relativePosition;
			return res;
		}

		/// <summary>
		/// Four separate attribute writes share the same IndexedColor; if one throws, the colors
		/// before it stay set.
		/// </summary>
		public static void SetAllColors(this ILinearDimension ldim, IndexedColor color)
		{
			ldim.DimensionLineColor = color;
			ldim.ProjectionLineColor = color;
			ldim.DimensionTextColor = color;
			ldim.ProjectionLineTextColor = color;
		}

		/// <summary>
		/// Wraps the raw index in an IndexedColor and sends it to the overload above.
		/// </summary>
		public static void SetAllColors(this ILinearDimension ldim, int colorIndex) => ldim.SetAllColors(new IndexedColor(colorIndex));

	}

	/// <summary>
	/// A linear dimension on a view layer, holding the styles, colors and texts of its dimension
	/// and projection lines and the points it measures.
	/// </summary>
	internal class LinearDimension : Element, ILinearDimension
	{

		internal LinearDimension(global::Aveva.Core.Database.DbElement element) : base(element, global::Aveva.Core.Database.DbElementTypeInstance.LDIMENSION)
		{

		}

		public new IViewLayer Owner => (IViewLayer)base.Owner;

		public LineStyle DimensionLineStyle
		{
			get => new LineStyle(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.DLSTYL));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.DLSTYL, value.Index);
		}

		public IndexedColor DimensionLineColor
		{
			get => new IndexedColor(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.DLCOLO));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.DLCOLO, value.Index);
		}

		public DimensionTerminatorCode DimensionLineTerminators
		{
			get => DimensionTerminatorCodeFunctions.Parse(DbElement.GetString(global::Aveva.Core.Database.DbAttributeInstance.DTER));
			set
			{
				// Inherit is replaced by the owning layer's DefaultDimensionTerminatorCode and the
				// setter calls itself with it, so that default is what goes into the dter command.
				if (value == DimensionTerminatorCode.Inherit)
				{
					DimensionLineTerminators = Owner.DefaultDimensionTerminatorCode;
				} else
				{
					CurrentElement.WithInternalCurrentElement(this, $"dter {value.ToPmlFormat()}");
				}
			}
		}

		public DimensionType DimensionType
		{
			// LCHA true reads as Chained and false as Baseline; writing any value other than
			// Chained stores false.
			get => DbElement.GetBool(global::Aveva.Core.Database.DbAttributeInstance.LCHA) ? DimensionType.Chained : DimensionType.Baseline;
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.LCHA, value == DimensionType.Chained);
		}

		public AvevaFormatString DimensionText
		{
			get => AvevaFormatString.Raw(DbElement.GetString(global::Aveva.Core.Database.DbAttributeInstance.DMTX));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.DMTX, value?.String);
		}

		public IndexedColor DimensionTextColor
		{
			get => new IndexedColor(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.DTCOLO));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.DTCOLO, value.Index);
		}

		public double DimensionTextCharacterHeight
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.DTCH);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.DTCH, value);
		}

		public IDirection Direction
		{
			// DIR is read and written as a world direction through the DbElement direction
			// helpers.
			get => DbElement.GetWorldDirection(global::Aveva.Core.Database.DbAttributeInstance.DIR);
			set => DbElement.SetWorldDirection(global::Aveva.Core.Database.DbAttributeInstance.DIR, value);
		}

		public double ProjectionLineClearance
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.PLCL);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.PLCL, value);
		}

		public IndexedColor ProjectionLineColor
		{
			get => new IndexedColor(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.PLCOLO));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.PLCOLO, value.Index);
		}

		public LineStyle ProjectionLineStyle
		{
			get => new LineStyle(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.PLSTYL));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.PLSTYL, value.Index);
		}

		public AvevaFormatString ProjectionLineText
		{
			get => AvevaFormatString.Raw(DbElement.GetString(global::Aveva.Core.Database.DbAttributeInstance.PLTX));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.PLTX, value?.String);
		}

		public IndexedColor ProjectionLineTextColor
		{
			get => new IndexedColor(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.PTCOLO));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.PTCOLO, value.Index);
		}

		public double ProjectionLineTextCharacterHeight
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.PTCH);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.PTCH, value);
		}

		public double OffsetToLeft
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.DOFF);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.DOFF, value);
		}

		/// <summary>
		/// Write-only. DPOS is stored relative to the view's center when the layer's owner is an
		/// IView, and unchanged otherwise. With a center of (100, 50), setting (130, 40) stores
		/// (30, -10).
		/// </summary>
		public IXYPosition Through
		{
			set
			{
				IXYPosition refPos;
				if (Owner.Owner is IView view)
				{
					refPos = view.Center;
				} else
				{
					refPos = XYPositionExtensions.Create(0, 0);
				}
				DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.DPOS, new double[] { value.X - refPos.X, value.Y - refPos.Y});	
			}
		}

		public double Overshoot
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.OSHT);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.OSHT, value);
		}

		public IPPointDimensionPoint AddDimensionPoint(IElement element)
		{
			// Creates a DPPT member and sets only its Element; the extension methods above then
			// choose the p-point or p-line on it.
			IPPointDimensionPoint res = CreateAsLastMember<IPPointDimensionPoint>(global::Aveva.Core.Database.DbElementTypeInstance.DPPT);
			res.Element = element;
			return res;
		}

		public IPositionDimensionPoint AddFixedDimensionPoint(IPosition position)
		{
			// A DPOINT member holding a fixed position instead of an element reference.
			IPositionDimensionPoint res = CreateAsLastMember<IPositionDimensionPoint>(global::Aveva.Core.Database.DbElementTypeInstance.DPOINT);
			res.Position = position;
			return res;
		}

		public IBeforeAfterDimensionPoint AddOutsideDimensionPoint(IElement element, DirectedOrdering beforeAfter)
		{
			// A DPBA member holding an element and a DirectedOrdering, stored as RelativePosition.
			IBeforeAfterDimensionPoint res = CreateAsLastMember<IBeforeAfterDimensionPoint>(global::Aveva.Core.Database.DbElementTypeInstance.DPBA);
			res.Element = element;
			res.RelativePosition = beforeAfter;
			return res;
		}
	}

	/// <summary>
	/// Positioned text whose properties match GeneralLabel's text attributes (BTEX, CHEI, FONT,
	/// LSPA, CSPA, JUST, ALIGN), plus a color stored as an index in TXCOLO.
	/// </summary>
	internal class MultilineText : PositionedDraftElement, IMultilineText
	{
		
		internal MultilineText(global::Aveva.Core.Database.DbElement element) : base(element, global::Aveva.Core.Database.DbElementTypeInstance.TEXTPRIMITIVE)
		{

		}

		public AvevaFormatString Text { 
			get => AvevaFormatString.Raw(DbElement.GetString(global::Aveva.Core.Database.DbAttributeInstance.BTEX));
			// A null value passes null to SetAttribute through the ?. operator.
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.BTEX, value?.String); 
		}

		public IndexedColor Color { 
			get => new IndexedColor(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.TXCOLO));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.TXCOLO, value.Index); 
		}

		public double CharacterHeight
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.CHEI); 
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.CHEI, value);
		}

		public DraftFont Font
		{
			get => new DraftFont(DbElement.GetInteger(global::Aveva.Core.Database.DbAttributeInstance.FONT));
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.FONT, value.Index);
		}

		public double LineSpacingFactor
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.LSPA);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.LSPA, value);
		}

		public double CharacterSpacingFactor
		{
			get => DbElement.GetDouble(global::Aveva.Core.Database.DbAttributeInstance.CSPA);
			set => DbElement.SetAttribute(global::Aveva.Core.Database.DbAttributeInstance.CSPA, value);
		}

		public TextJustification Justification
		{
			get => TextJustificationFunctions.Parse(DbElement.GetString(global::Aveva.Core.Database.DbAttributeInstance.JUST));
			// As in GeneralLabel, justification and alignment are written by running commands with
			// this element current, while reads parse the stored strings.
			set => CurrentElement.WithInternalCurrentElement(this, $"just {value.ToPmlFormat()}");
		}
		public MultilineVerticalAlignment Alignment
		{
			get => MultilineVerticalAlignmentFunctions.Parse(DbElement.GetString(global::Aveva.Core.Database.DbAttributeInstance.ALIGN));
			set => CurrentElement.WithInternalCurrentElement(this, $"align {value.ToPmlFormat()}");
		}
	}
}
