/*
 * Base for note-type drafting elements, where each property maps to one attribute of the wrapped
 * database element. Values are converted between stored integers, doubles and strings and the
 * library's style, color and text types. Justification and vertical alignment are read from
 * attributes but written by running a command with this element as the current element, using the
 * value's PML form. The Create methods add a new child of a fixed element type as the last member
 * and return it through the requested interface.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;
using System;

namespace Dravarix.Core.Elements.Draft
{
    internal abstract class NoteLike : Element, INoteLike
    {
        internal NoteLike(DbElement element, DbElementType expectedType)
            : base(element, expectedType) { }

        /// <summary>
        /// Resolves the element referenced by PSTF as a draft point set. It is internal, so it is
        /// only reachable from inside this assembly.
        /// </summary>
        internal IDraftPointSet PointSet => DbElement.GetElement<IDraftPointSet>(DbAttributeInstance.PSTF);
        
        public IXYPosition Position
        {
            get
            {
                // XYPS is read as a double array whose entries 0 and 1 become X and Y. Any further
                // entries are ignored.
                double[] pos = DbElement.GetDoubleArray(DbAttributeInstance.XYPS);
                return XYPositionExtensions.Create(pos[0], pos[1]);
            }
            // A new two-element array is written each time. A null value throws when X is read,
            // before anything is written.
            set => DbElement.SetAttribute(DbAttributeInstance.XYPS, new[] { value.X, value.Y });
        }

        public LineStyle DefaultNoteLineStyle
        {
            // Style and color properties store only an integer index. The getter wraps the stored
            // integer in a new value, and the setter writes value.Index back to the same
            // attribute.
            get => new LineStyle(DbElement.GetInteger(DbAttributeInstance.NLSTYL));
            set => DbElement.SetAttribute(DbAttributeInstance.NLSTYL, value.Index);
        }

        public FillStyle DefaultFillStyle
        {
            get => new FillStyle(DbElement.GetInteger(DbAttributeInstance.FSTYLE));
            set => DbElement.SetAttribute(DbAttributeInstance.FSTYLE, value.Index);
        }

        public IndexedColor DefaultNoteLineColor
        {
            get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.NLCOLO));
            set => DbElement.SetAttribute(DbAttributeInstance.NLCOLO, value.Index);
        }

        public IndexedColor DefaultFillColor
        {
            get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.FCOLOU));
            set => DbElement.SetAttribute(DbAttributeInstance.FCOLOU, value.Index);
        }

        public IndexedColor DefaultTextColor
        {
            get => new IndexedColor(DbElement.GetInteger(DbAttributeInstance.TXCOLO));
            set => DbElement.SetAttribute(DbAttributeInstance.TXCOLO, value.Index);
        }

        public double DefaultCharacterHeight
        {
            get => DbElement.GetDouble(DbAttributeInstance.CHEI);
            set => DbElement.SetAttribute(DbAttributeInstance.CHEI, value);
        }

        public double DefaultLineSpacingFactor
        {
            get => DbElement.GetDouble(DbAttributeInstance.LSPA);
            set => DbElement.SetAttribute(DbAttributeInstance.LSPA, value);
        }

        public double DefaultCharacterSpacingFactor
        {
            get => DbElement.GetDouble(DbAttributeInstance.CSPA);
            set => DbElement.SetAttribute(DbAttributeInstance.CSPA, value);
        }

        public TextJustification DefaultTextJustification
        {
            get => TextJustificationFunctions.Parse(DbElement.GetString(DbAttributeInstance.JUST));
            // JUST is not written through SetAttribute. The setter builds a command from "just"
            // and the value's PML text and runs it with this element made current.
            set => CurrentElement.WithInternalCurrentElement(this, $"just {value.ToPmlFormat()}");
        }

        public MultilineVerticalAlignment DefaultTextAlignment
        {
            get => MultilineVerticalAlignmentFunctions.Parse(DbElement.GetString(DbAttributeInstance.ALIGN));
            // This follows the same command route as justification, using the "align" keyword
            // instead.
            set => CurrentElement.WithInternalCurrentElement(this, $"align {value.ToPmlFormat()}");
        }

        public string Function
        {
            get => DbElement.GetString(DbAttributeInstance.FUNC);
            set => DbElement.SetAttribute(DbAttributeInstance.FUNC, value);
        }

        public bool Blanking
        {
            get => DbElement.GetBool(DbAttributeInstance.BLNK);
            set => DbElement.SetAttribute(DbAttributeInstance.BLNK, value);
        }

        /// <summary>
        /// Each call appends another child; calling twice yields two separate text primitives.
        /// </summary>
        public IMultilineText CreateTextPrimitive()
        {
            return CreateAsLastMember<IMultilineText>(DbElementTypeInstance.TEXTPRIMITIVE);
        }

        public IRectangle CreateRectangle()
        {
            return CreateAsLastMember<IRectangle>(DbElementTypeInstance.RECTANGLE);
        }

        public IStraightLine CreateStraightLine()
        {
            return CreateAsLastMember<IStraightLine>(DbElementTypeInstance.STRAIGHT);
        }

        public ISymbol CreateSymbol()
        {
            return CreateAsLastMember<ISymbol>(DbElementTypeInstance.SYMBOL);
        }

        public ITableElement CreateTable()
        {
            return CreateAsLastMember<ITableElement>(DbElementTypeInstance.TABLE);
        }
    }
}
