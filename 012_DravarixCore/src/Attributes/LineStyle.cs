using System;
using System.Globalization;
using System.Linq;
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Draft;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Filters;
using Dravarix.Core.Geometry;

namespace Dravarix.Core.Attributes
{
    /// <summary>
    /// The line style of an entity in a drawing.
    /// </summary>
    public struct LineStyle : IEquatable<LineStyle>
    {
        /// <summary>
        /// Special number markers that indicate unusual pattern behaviour.
        /// </summary>
        private struct Constants
        {
            /// <summary>
            /// Template line style marker.
            /// </summary>
            /// <remarks>
            /// <para>
            /// A template is a line style for use when dragging out a
            /// rectangle or fence, that will copy the line style of the
            /// first shape it is dragged, and exclude shape without such
            /// a style.
            /// </para>
            /// </remarks>
            public const int Template = -3;

            /// <summary>
            /// Unchanged line style marker.
            /// </summary>
            /// <remarks>
            /// <para>
            /// This is not used in stored property values, but in the UI
            /// it is used to indiciate that certain styles should be
            /// left unaffected when operations are perforamed on a shape.
            /// </para>
            /// </remarks>
            public const int Unchanged = -2;

            /// <summary>
            /// Default line style marker.
            /// </summary>
            /// <remarks>
            /// <para>
            /// This causes Aveva Draft to make no attempt to style the
            /// element, so the system defaults will be used.
            /// In a specific graphic's context, defaults will be used
            /// (which is also true for no stroke).
            /// Outside of a specific graphic context, system defaults are
            /// used, which is no stroke (but is colour filled).
            /// </para>
            /// </remarks>
            public const int Default = -1;

            /// <summary>
            /// No line style marker.
            /// </summary>
            /// <remarks>
            /// <para>
            /// This causes Aveva Draft to make no stroke at all.
            /// The shape will be filled, but not outlined.
            /// </para>
            /// </remarks>
            public const int Off = 0;

            /// <summary>
            /// Smallest index for a system line style.
            /// </summary>
            /// <remarks>
            /// <para>
            /// Line style indices 8001 to 8045 are reserved for the
            /// default system line styles.
            /// </para>
            /// </remarks>
            internal const int SystemStyleIndexMin = 8001;

            /// <summary>
            /// Largest index for a system line style.
            /// </summary>
            /// <remarks>
            /// <para>
            /// Line style indices 8001 to 8045 are reserved for the
            /// default system line styles.
            /// </para>
            /// </remarks>
            internal const int SystemStyleIndexMax = 8045;
        }

        /// <summary>
        /// Template line style used for drag styling.
        /// </summary>
        public static readonly LineStyle Template =
            new LineStyle(Constants.Template);

        /// <summary>
        /// Unchanged line style marker.
        /// </summary>
        public static readonly LineStyle Unchanged =
            new LineStyle(Constants.Unchanged);

        /// <summary>
        /// Default line style marker.
        /// </summary>
        public static readonly LineStyle Default =
            new LineStyle(Constants.Default);

        /// <summary>
        /// No line style marker.
        /// </summary>
        public static readonly LineStyle Off =
            new LineStyle(Constants.Off);

        /// <summary>
        /// Simple hard solid line style.
        /// </summary>
        public static readonly LineStyle Solid =
            new LineStyle(LinePattern.Solid, LineThickness.Hairline);

        /// <summary>
        /// Gets a value indicating whether this style has an index
        /// that is known to be a simple pattern and thickness,
        /// rather than a reference to a user-defined line style.
        /// </summary>
        public bool IsSimplePatternAndThickness
        {
            get
            {
                return Index >= Constants.SystemStyleIndexMin
                    && Index <= Constants.SystemStyleIndexMax;
            }
        }

        /// <summary>
        /// Gets how the line is drawn
        /// (solid, dotted, dashed, coloured, or drawn with tick marks).
        /// </summary>
        public LinePattern Pattern
        {
            get
            {
                LinePattern pattern;
                LineThickness thickness;
                if (DecomposeSystemStyle(Index, out pattern, out thickness))
                {
                    return pattern;
                }

                IUserLineStyle element = Element;
                if (element != null)
                {
                    return ParsePatternName(element.PatternBaseName);
                }

                return default(LinePattern);
            }
        }

        /// <summary>
        /// Gets how thick the line is drawn (hairline, or thin/medium/thick).
        /// </summary>
        public LineThickness Thickness
        {
            get
            {
                LineThickness thickness;
                LinePattern pattern;
                if (DecomposeSystemStyle(Index, out pattern, out thickness))
                {
                    return thickness;
                }

                IUserLineStyle element = Element;
                if (element != null)
                {
                    double width = element.LineWidth;
                    if (Math.Abs(width) < double.Epsilon)
                    {
                        return LineThickness.Hairline;
                    }

                    if (width <= 0.3)
                    {
                        return LineThickness.Medium;
                    }

                    // lineWidth is never more than 1mm in the system
                    // line styles but UI line styles can be bigger,
                    // albeit that drafting standards do not permit this
                    return LineThickness.Thick;
                }

                return LineThickness.Hairline;
            }
        }

        /// <summary>
        /// Gets the line thickness width in millimetres.
        /// </summary>
        public double Width
        {
            get
            {
                LineThickness thickness;
                LinePattern pattern;
                if (DecomposeSystemStyle(Index, out pattern, out thickness))
                {
                    switch (thickness)
                    {
                        case (LineThickness.Hairline):
                            return 0;
                        case (LineThickness.Medium):
                            return 0.2;
                        case (LineThickness.Thick):
                            return 0.4;
                    }

                    return 0;
                }

                IUserLineStyle element = Element;
                if (element != null)
                {
                    return element.LineWidth;
                }

                return 0;
            }
        }

        /// <summary>
        /// The line style system style index.
        /// </summary>
        private readonly int index;

        /// <summary>
        /// A cached reference to the Aveva database element
        /// describing this line style.
        /// </summary>
        private IUserLineStyle CachedElement;

        /// <summary>
        /// Gets the graphics-system-specific index value, or magic value.
        /// </summary>
        public readonly int Index
        {
            get
            {
                return index;
            }
        }

        /// <summary>
        /// Gets the Aveva database element describing this line style.
        /// </summary>
        /// <remarks>
        /// Returns null when the line style is a system default
        /// or a template.
        /// </remarks>
        public IUserLineStyle Element
        {
            get
            {
                if (CachedElement == null)
                {
                    CachedElement = FindElement();
                }

                return CachedElement;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineStyle"/> struct.
        /// </summary>
        /// <param name="pattern">
        /// The line pattern (solid, dotted, dashed, coloured, or
        /// or drawn with tick marks).
        /// </param>
        /// <param name="thickness">
        /// The thickness of the line (usually hairline, though may be
        /// medium or thick).
        /// </param>
        public LineStyle(
            LinePattern pattern,
            LineThickness thickness = LineThickness.Hairline)
        {
            this.index = ComposeSystemStyle(pattern, thickness);
            this.CachedElement = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineStyle"/> struct.
        /// </summary>
        /// <param name="element">
        /// The Aveva database element defining this line style.
        /// </param>
        public LineStyle(IUserLineStyle element)
        {
            if (element.IsUsable())
            {
                this.index = element.StyleNumber;
                this.CachedElement = element;
            }
            else
            {
                this.index = 0;
                this.CachedElement = null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineStyle"/> struct.
        /// </summary>
        /// <param name="index">
        /// A graphics-system specific identifier.
        /// In Aveva Draft this corresponds to XSTYP/ZLT indices.
        /// </param>
        public LineStyle(int index)
        {
            this.index = index;
            this.CachedElement = null;
        }

        private IUserLineStyle FindElement()
        {
            if (this.IsSimplePatternAndThickness)
            {
                return null;
            }

            return new ElementCollection<IUserLineStyle>()
                .Where(new AttributeValueFilter(
                    DbAttributeInstance.LSTYNO,
                    TestOperator.Equal,
                    Index.ToString(CultureInfo.InvariantCulture)))
                .FirstOrDefault();
        }

        /// <summary>
        /// Decodes a simple pattern and/or thickness description from a
        /// database line style name.
        /// </summary>
        /// <param name="name">
        /// The line pattern name, from the TWO/NLP table in the database:
        /// "Solid", "Dashed", and so on.
        /// </param>
        /// <returns>
        /// The equivalent pattern (the actual line thickness
        /// is dealt with elsewhere.
        /// </returns>
        #pragma warning disable CA1502 // Avoid excessive complexity
        private static LinePattern ParsePatternName(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "OFF":
                    return LinePattern.Off;
                case "SOL":
                case "SOLI":
                case "SOLID":
                    return LinePattern.Solid;
                case "DAS":
                case "DASH":
                case "DASHE":
                case "DASHED":
                    return LinePattern.Dashed;
                case "DOT":
                case "DOTT":
                case "DOTTE":
                case "DOTTED":
                    return LinePattern.Dotted;
                case "CHA":
                case "CHAI":
                case "CHAIN":
                case "CHAINE":
                case "CHAINED":
                    return LinePattern.DashDotted;
                case "LDA":
                case "LDAS":
                case "LDASH":
                case "LDASHE":
                case "LDASHED":
                    return LinePattern.LongDashed;
                case "DDA":
                case "DDAS":
                case "DDASH":
                case "DDASHE":
                case "DDASHED":
                    return LinePattern.DashDashDotted;
                case "DDO":
                case "DDOT":
                case "DDOTT":
                case "DDOTTE":
                case "DDOTTED":
                    return LinePattern.DashDotDotted;
                case "FDO":
                case "FDOT":
                case "FDOTT":
                case "FDOTTE":
                case "FDOTTED":
                    return LinePattern.DenseDotted;
                case "DCH":
                case "DCHA":
                case "DCHAI":
                case "DCHAIN":
                case "DCHAINE":
                case "DCHAINED":
                    return LinePattern.LongShortShortDashed;
                case "TCH":
                case "TCHA":
                case "TCHAI":
                case "TCHAIN":
                case "TCHAINE":
                case "TCHAINED":
                    return LinePattern.LongShortShortShortDashed;
                case "DASHP":
                case "DASHPA":
                case "DASHPAT":
                case "DASHPATT":
                case "DASHPATTE":
                case "DASHPATTER":
                case "DASHPATTERN":
                    return LinePattern.AlternativeDashPattern;
                case "DASHDOT":
                    return LinePattern.AlternativeDashDotted;
                case "DASHDOUBLEDOT":
                    return LinePattern.AlternativeDashDotDotted;
                case "SHORTDASH":
                    return LinePattern.AlternativeShortDashed;
            }

            return LinePattern.Off;
        }
        #pragma warning restore CA1502 // Avoid excessive complexity

        /// <summary>
        /// Gets a display-friendly, localized representation of the value.
        /// </summary>
        /// <returns>
        /// A text string.
        /// </returns>
        public override string ToString()
        {
            switch (Index)
            {
                case Constants.Template:
                    return "Template";
                case Constants.Unchanged:
                    return "Unchanged";
                case Constants.Off:
                    return "Off";
                case Constants.Default:
                    return "Default";
                default:
                    if (this.IsSimplePatternAndThickness)
                    {
                        return String.Format(
                            "{0} {1}", Pattern, Thickness);
                    }

                    IUserLineStyle element = Element;
                    if (element != null && element.IsUsable())
                    {
                        string description = element.Function;
                        if (!string.IsNullOrEmpty(description))
                        {
                            return description;
                        }

                        // use MemberName if Function not set up
                        return element.ToString();
                    }

                    return Index.ToString(CultureInfo.InvariantCulture);
            }
        }

        internal static bool DecomposeSystemStyle(
            int index, out LinePattern pattern, out LineThickness thickness)
        {
            if (index < Constants.SystemStyleIndexMin)
            {
                pattern = LinePattern.Solid;
                thickness = LineThickness.Hairline;
                return false;
            }

            index -= Constants.SystemStyleIndexMin;
            if (index < 30)
            {
                pattern = (LinePattern)(((int)LinePattern.Solid) + (index % 10));

                thickness = (LineThickness)(index / 10);

                return true;
            }

            index -= 30;
            if (index < 15)
            {
                pattern = (LinePattern)(
                    ((int)LinePattern.AlternativeDashPattern) + (index % 5));

                thickness = (LineThickness)(index / 5);

                return true;
            }

            pattern = LinePattern.Solid;
            thickness = LineThickness.Hairline;
            return false;
        }

        internal static int ComposeSystemStyle(
            LinePattern pattern, LineThickness thickness)
        {
            if (thickness != LineThickness.Hairline
             && thickness != LineThickness.Medium
             && thickness != LineThickness.Thick)
            {
                return 0;
            }

            if (
                LinePattern.Solid <= pattern
             && pattern < LinePattern.Solid + 10)
            {
                return Constants.SystemStyleIndexMin
                    + ((int)pattern - (int)LinePattern.Solid)
                    + (10 * (int)thickness);
            }

            if (
                LinePattern.AlternativeDashPattern <= pattern
             && pattern < LinePattern.AlternativeDashPattern + 5)
            {
                return Constants.SystemStyleIndexMin + 30
                    + ((int)pattern - (int)LinePattern.AlternativeDashPattern)
                    + (5 * (int)thickness);
            }

            return 0;
        }

        /// <summary>
        /// Gets a hash code that can be used to key the object in
        /// a dictionary, but that cannot be used as an identifier.
        /// </summary>
        /// <returns>
        /// The hash code.
        /// </returns>
        public override int GetHashCode()
        {
            return Index.GetHashCode();
        }

        /// <summary>
        /// Gets whether this object has the same identity as another object.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>
        /// True if the objects have the same identity/data/type.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (this.GetType() == obj?.GetType() && obj is LineStyle)
            {
                LineStyle other = (LineStyle)obj;
                return Equals(other);
            }

            return false;
        }

        /// <summary>
        /// Gets whether this line style is the same as another line style.
        /// </summary>
        /// <param name="other">
        /// The other line style.
        /// </param>
        /// <returns>
        /// True if the line styles are considered identical.
        /// </returns>
        public bool Equals(LineStyle other)
        {
            return Index == other.Index;
        }

        /// <summary>
        /// Gets whether two line styles are the same.
        /// </summary>
        /// <param name="left">
        /// The first line style.
        /// </param>
        /// <param name="right">
        /// The second line style.
        /// </param>
        /// <returns>
        /// True if the line styles are considered identical.
        /// </returns>
        public static bool operator ==(LineStyle left, LineStyle right)
        {
            return left.Index == right.Index;
        }

        /// <summary>
        /// Gets whether two line styles are different.
        /// </summary>
        /// <param name="left">
        /// The first line style.
        /// </param>
        /// <param name="right">
        /// The second line style.
        /// </param>
        /// <returns>
        /// True if the line styles are considered different.
        /// </returns>
        public static bool operator !=(LineStyle left, LineStyle right)
        {
            return left.Index != right.Index;
        }
    }
}
