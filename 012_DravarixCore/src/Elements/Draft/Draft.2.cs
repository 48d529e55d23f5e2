using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;
using Dravarix.Core.Converter;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Draft
{
	/// <summary>
	///   Represent a notation element.<br />
	///   Notation elements participate in rotation and scaling if the dependency flag on the view is active.
	/// </summary>
	internal class SheetNote : NoteLike, ISheetNote
	{
		internal SheetNote(DbElement element)
			: base(element, DbElementTypeInstance.NOTE)
		{ }
	}

	/// <summary>
	///   Represent a simple graphic element.<br />
	///   Simple graphic elements participate in rotation and scaling if the dependency flag on the view is active.
	/// </summary>
	internal class SimpleShapeElement : PositionedDraftElement, ISimpleShapeElement
	{
		internal SimpleShapeElement(DbElement dbElement, DbElementType expectedType)
			: base(dbElement, expectedType)
		{ }

		public ShapeAnchor OriginCode
		{
			get => ShapeAnchorFunctions.Parse(DbElement.GetString(DbAttributeInstance.OCOD));
			set => CurrentElement.WithInternalCurrentElement(this, "ocode " + ShapeAnchorFunctions.ToPmlFormat(value));
		}

		public LineStyle NoteLineStyle
		{
			get => new LineStyle(DbElement.GetInteger(DbAttributeInstance.NLSTYL));
			set => DbElement.SetAttribute(DbAttributeInstance.NLSTYL, value.Index);
		}

		public IndexedColor NoteLineColor
		{
			get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.NLCOLO));
			set => DbElement.SetAttribute(DbAttributeInstance.NLCOLO, value.Index);
		}

		public IndexedColor FillColor
		{
			get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.FCOLOU));
			set => DbElement.SetAttribute(DbAttributeInstance.FCOLOU, value.Index);
		}

		public FillStyle FillStyle
		{
			get => new FillStyle(DbElement.GetInteger(DbAttributeInstance.FSTYLE));
			set => DbElement.SetAttribute(DbAttributeInstance.FSTYLE, value.Index);
		}
	}

	/// <summary>
	///   Represent a special label.<br />
	///   Special labels participate in rotation and scaling if the dependency flag on the view is active.
	/// </summary>
	internal class SpecialLabel : AbstractLabel, ISpecialLabel
	{
		internal SpecialLabel(DbElement element)
			: base(element, DbElementTypeInstance.SLABEL)
		{ }

		public new IViewLayer Owner => (IViewLayer)base.Owner;

		public IAddinElement Element
		{
			get => DbElement.GetElement<IAddinElement>(DbAttributeInstance.DDNM);
			set => DbElement.SetAttribute(DbAttributeInstance.DDNM, value as IElement);
		}

		public ISymbolTemplate Template
		{
			get => DbElement.GetElement<ISymbolTemplate>(DbAttributeInstance.TMRF);
			set => DbElement.SetAttribute(DbAttributeInstance.TMRF, value);
		}

		public bool ShowLeaderLine
		{
			get => DbElement.GetBool(DbAttributeInstance.LLEA);
			set => DbElement.SetAttribute(DbAttributeInstance.LLEA, value);
		}

		public string Text
		{
			get => DbElement.GetString(DbAttributeInstance.ATEX);
			set => DbElement.SetAttribute(DbAttributeInstance.ATEX, value);
		}

		public double Scale
		{
			get => XYScale[0];
			set => XYScale = new[] { value, value };
		}

		private double[] XYScale
		{
			get => DbElement.GetDoubleArray(DbAttributeInstance.XYSC);
			set => DbElement.SetAttribute(DbAttributeInstance.XYSC, value);
		}

		public string PLineKey
		{
			get => DbElement.GetString(DbAttributeInstance.PKEY);
			set => DbElement.SetAttribute(DbAttributeInstance.PKEY, value);
		}

		public double ProportionalDistance
		{
			get => DbElement.GetDouble(DbAttributeInstance.PKDI);
			set => DbElement.SetAttribute(DbAttributeInstance.PKDI, value);
		}

		public int PPointNumber
		{
			get => DbElement.GetInteger(DbAttributeInstance.NPPT);
			set => DbElement.SetAttribute(DbAttributeInstance.NPPT, value);
		}

		public IXYPosition Position
		{
			get
			{
				double[] xyPos = DbElement.GetDoubleArray(DbAttributeInstance.XYPS);
				return XYPositionExtensions.Create(xyPos[0], xyPos[1]);
			}
			set => DbElement.SetAttribute(DbAttributeInstance.XYPS, new[] { value.X, value.Y });
		}
	}

	/// <summary>
	///   Represent a straight line element.<br />
	///   Straight line elements participate in rotation and scaling if the dependency flag on the view is active.
	/// </summary>
	internal class StraightLine : Element, IStraightLine
	{
		internal StraightLine(DbElement dbElement)
			: base(dbElement, DbElementTypeInstance.STRAIGHT)
		{ }

		internal IDraftPoint[] Positions => DbElement.GetElementArray<IDraftPoint>(DbAttributeInstance.PTFA);

		public IXYPosition Start
		{
			get => Positions[0].SharedPosition;
			set => SetPositions(value, End);
		}

		public IXYPosition End
		{
			get => Positions[1].SharedPosition;
			set => SetPositions(Start, value);
		}

		public void SetPositions(IXYPosition startPosition, IXYPosition endPosition)
		{
			var start = startPosition.To3DPosition();
			var end = endPosition.To3DPosition();
			double angle = Direction.East.OrientedAngle(start.AsDirectionTo(end), Direction.Up, 1);
			double length = start.Distance(end);
			CurrentElement.WithInternalCurrentElement(this, "leng " + $"{length.FormatAsNumber()}mm at x {start.X.FormatAsNumber()}mm y {start.Y.FormatAsNumber()}mm adeg {angle.FormatAsNumber()}deg");
		}
	}

	/// <summary>
	///   Represent a style world.<br />
	/// </summary>
	internal class StyleWorld : Element, IStyleWorld
	{
		internal StyleWorld(DbElement element)
			: base(element, DbElementTypeInstance.STYLWL)
		{ }

		public string Function
		{
			get => DbElement.GetString(DbAttributeInstance.FUNC);
			set => DbElement.SetAttribute(DbAttributeInstance.FUNC, value);
		}
	}

	/// <summary>
	///   Represent a symbol element.<br />
	///   Symbols elements participate in rotation and scaling if the dependency flag on the view is active.
	/// </summary>
	internal class Symbol : PositionedDraftElement, ISymbol
	{
		internal Symbol(DbElement element)
			: base(element, DbElementTypeInstance.SYMBOL)
		{ }

		public ISymbolTemplate Template
		{
			get => DbElement.GetElement<ISymbolTemplate>(DbAttributeInstance.TMRF);
			set => DbElement.SetAttribute(DbAttributeInstance.TMRF, value);
		}

		public double Scale
		{
			get => XYScale[0];
			set => XYScale = new[] { value, value };
		}

		private double[] XYScale
		{
			get => DbElement.GetDoubleArray(DbAttributeInstance.XYSC);
			set => DbElement.SetAttribute(DbAttributeInstance.XYSC, value);
		}
	}

	/// <summary>
	///   Represent a symbol template.<br />
	/// </summary>
	internal class SymbolTemplate : Element, ISymbolTemplate
	{
		internal SymbolTemplate(DbElement element)
			: base(element, DbElementTypeInstance.SYTM)
		{ }
	}

	/// <summary>
	///   Represent a table element.<br />
	///   Table elements participate in rotation and scaling if the dependency flag on the view is active.
	/// </summary>
	internal class TableElement : SimpleShapeElement, ITableElement
	{
		internal TableElement(DbElement element)
			: base(element, DbElementTypeInstance.TABLE)
		{ }

		RectangleShapeAnchor ITableElement.OriginCode
		{
			get => (RectangleShapeAnchor)OriginCode;
			set => OriginCode = (ShapeAnchor)value;
		}

		public double Width
		{
			get => DbElement.GetDouble(DbAttributeInstance.XLEN);
			set => DbElement.SetAttribute(DbAttributeInstance.XLEN, value);
		}

		public double Height
		{
			get => DbElement.GetDouble(DbAttributeInstance.YLEN);
			set => DbElement.SetAttribute(DbAttributeInstance.YLEN, value);
		}

		public int ColumnCount
		{
			get => DbElement.GetInteger(DbAttributeInstance.NCOL);
			set => DbElement.SetAttribute(DbAttributeInstance.NCOL, value);
		}

		public LineStyle ColumnLineStyle
		{
			get => new LineStyle(DbElement.GetInteger(DbAttributeInstance.COLSTY));
			set => DbElement.SetAttribute(DbAttributeInstance.COLSTY, value.Index);
		}

		public IndexedColor ColumnLineColor
		{
			get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.COLCOL));
			set => DbElement.SetAttribute(DbAttributeInstance.COLCOL, value.Index);
		}

		public int RowCount
		{
			get => DbElement.GetInteger(DbAttributeInstance.NROW);
			set => DbElement.SetAttribute(DbAttributeInstance.NROW, value);
		}

		public LineStyle RowLineStyle
		{
			get => new LineStyle(DbElement.GetInteger(DbAttributeInstance.ROWSTY));
			set => DbElement.SetAttribute(DbAttributeInstance.ROWSTY, value.Index);
		}

		public IndexedColor RowLineColor
		{
			get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.ROWCOL));
			set => DbElement.SetAttribute(DbAttributeInstance.ROWCOL, value.Index);
		}
	}

	/// <summary>
	///   Represent a triangle element.<br />
	///   Triangle elements participate in rotation and scaling if the dependency flag on the view is active.
	/// </summary>
	internal class Triangle : SimpleShapeElement, ITriangle
	{
		internal Triangle(DbElement element)
			: base(element, DbElementTypeInstance.ETRIANGLE)
		{ }

		TriangleShapeAnchor ITriangle.OriginCode
		{
			get => (TriangleShapeAnchor)OriginCode;
			set => OriginCode = (ShapeAnchor)value;
		}

		public double SideLength
		{
			get => DbElement.GetDouble(DbAttributeInstance.LENG);
			set => DbElement.SetAttribute(DbAttributeInstance.LENG, value);
		}
	}
}
