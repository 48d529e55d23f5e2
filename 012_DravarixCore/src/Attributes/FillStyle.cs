using System;
using System.Collections.Generic;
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
    /// The colour and shading of a fill in a drawing.
    /// </summary>
    public struct FillStyle : IEquatable<FillStyle>
    {
        /// <summary>
        /// Special number markers that indicate unusual fill behaviour.
        /// </summary>
        private struct Constants
        {
            /// <summary>
            /// Template fill style marker.
            /// </summary>
            /// <remarks>
            /// <para>
            /// A template is a fill style for use when dragging out a
            /// rectangle or fence, that will copy the fill style of the
            /// first shape it is dragged, and exclude shape without such
            /// a style.
            /// </para>
            /// </remarks>
            public const int Template = -3;

            /// <summary>
            /// Unchanged fill style marker.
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
            /// Default fill style marker.
            /// </summary>
            /// <remarks>
            /// <para>
            /// This causes Aveva Draft to make no attempt to style the
            /// element, so the system defaults will be used.
            /// In a specific graphic's context, defaults will be used
            /// (which is also true for no fill).
            /// Outside of a specific graphic context, system defaults are
            /// used, which is no fill (but normally stroked, so see-through).
            /// </para>
            /// </remarks>
            public const int Default = -1;

            /// <summary>
            /// No fill style marker.
            /// </summary>
            /// <remarks>
            /// <para>
            /// This causes Aveva Draft to make no fill at all.
            /// The shape will be stroked, but otherwise see-through.
            /// </para>
            /// </remarks>
            public const int Off = 0;

            /// <summary>
            /// Solidly opaque fill style marker.
            /// </summary>
            /// <remarks>
            /// <para>
            /// System fill style 0, which is solid black and fully opaque.
            /// </para>
            /// </remarks>
            public const int Solid = 8000;

            /// <summary>
            /// Smallest index for a system fill style.
            /// </summary>
            /// <remarks>
            /// <para>
            /// Fill style indices 8000 to 8191 are reserved for the
            /// default system fill styles.
            /// </para>
            /// </remarks>
            internal const int SystemStyleIndexMin = 8000;

            /// <summary>
            /// Largest index for a system fill style.
            /// </summary>
            /// <remarks>
            /// <para>
            /// Fill style indices 8000 to 8191 are reserved for the
            /// default system fill styles.
            /// </para>
            /// </remarks>
            internal const int SystemStyleIndexMax = 8191;
        }

        /// <summary>
        /// Template fill style used for drag styling.
        /// </summary>
        public static readonly FillStyle Template =
            new FillStyle(Constants.Template);

        /// <summary>
        /// Unchanged fill style marker.
        /// </summary>
        public static readonly FillStyle Unchanged =
            new FillStyle(Constants.Unchanged);

        /// <summary>
        /// Default fill style marker.
        /// </summary>
        public static readonly FillStyle Default =
            new FillStyle(Constants.Default);

        /// <summary>
        /// No fill style marker.
        /// </summary>
        public static readonly FillStyle Off =
            new FillStyle(Constants.Off);

        /// <summary>
        /// Solid black fill style.
        /// </summary>
        public static readonly FillStyle Solid =
            new FillStyle(Constants.Solid);

        /// <summary>
        /// System fill style 1.
        /// </summary>
        public static readonly FillStyle Angle30Gap4 =
            SystemStyle(1);

        /// <summary>
        /// System fill style 2.
        /// </summary>
        public static readonly FillStyle AngleMinus30Gap4 =
            SystemStyle(2);

        /// <summary>
        /// System fill style 3.
        /// </summary>
        public static readonly FillStyle Angle45Gap4 =
            SystemStyle(3);

        /// <summary>
        /// System fill style 4.
        /// </summary>
        public static readonly FillStyle AngleMinus45Gap4 =
            SystemStyle(4);

        /// <summary>
        /// System fill style 5.
        /// </summary>
        public static readonly FillStyle Angle0Gap2 =
            SystemStyle(5);

        /// <summary>
        /// System fill style 6.
        /// </summary>
        public static readonly FillStyle Angle90Gap2 =
            SystemStyle(6);

        /// <summary>
        /// System fill style 7.
        /// </summary>
        public static readonly FillStyle Angle30Gap2 =
            SystemStyle(7);

        /// <summary>
        /// System fill style 8.
        /// </summary>
        public static readonly FillStyle AngleMinus30Gap2 =
            SystemStyle(8);

        /// <summary>
        /// System fill style 9.
        /// </summary>
        public static readonly FillStyle Angle45Gap2 =
            SystemStyle(9);

        /// <summary>
        /// System fill style 10.
        /// </summary>
        public static readonly FillStyle AngleMinus45Gap2 =
            SystemStyle(10);

        /// <summary>
        /// System fill style 11.
        /// </summary>
        public static readonly FillStyle Angle45Gap4Cross =
            SystemStyle(11);

        /// <summary>
        /// System fill style 12.
        /// </summary>
        public static readonly FillStyle Angle45Gap2Cross =
            SystemStyle(12);

        /// <summary>
        /// System fill style 13.
        /// </summary>
        public static readonly FillStyle Angle90Gap2Cross =
            SystemStyle(13);

        /// <summary>
        /// System fill style 14.
        /// </summary>
        public static readonly FillStyle Angle30DoubleGap4 =
            SystemStyle(14);

        /// <summary>
        /// System fill style 15.
        /// </summary>
        public static readonly FillStyle Angle45DoubleGap4 =
            SystemStyle(15);

        /// <summary>
        /// System fill style 16.
        /// </summary>
        public static readonly FillStyle Angle30Gap1 =
            SystemStyle(16);

        /// <summary>
        /// System fill style 17.
        /// </summary>
        public static readonly FillStyle Angle45Gap1 =
            SystemStyle(17);

        /// <summary>
        /// System fill style 18.
        /// </summary>
        public static readonly FillStyle AngleMinus45Gap6 =
            SystemStyle(18);

        /// <summary>
        /// System fill style 28.
        /// </summary>
        public static readonly FillStyle DotsWithLargeSpaces =
            SystemStyle(28);

        /// <summary>
        /// The fill style system style index.
        /// </summary>
        private readonly int index;

        /// <summary>
        /// A cached reference to the Aveva database element
        /// describing this fill style.
        /// </summary>
        private IUserFillStyle CachedElement;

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
        /// Gets the Aveva database element describing this fill style.
        /// </summary>
        /// <remarks>
        /// Returns null when the fill style is a system default
        /// or a template.
        /// </remarks>
        public IUserFillStyle Element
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
        /// Gets a system fill style.
        /// </summary>
        /// <param name="number">
        /// The index in the range 0 to 31 (inclusive) for the desired
        /// system fill style.
        /// </param>
        public static FillStyle SystemStyle(int number)
        {
            if (number < 0 || number > 31)
            {
                throw new ArgumentOutOfRangeException(
                    "number");
            }

            return new FillStyle(Constants.SystemStyleIndexMin + number);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FillStyle"/> struct.
        /// </summary>
        /// <param name="index">
        /// A graphics-system specific identifier.
        /// In Aveva Draft this corresponds to XSECTP/LP indices.
        /// </param>
        internal FillStyle(int index)
        {
            this.index = index;
            this.CachedElement = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FillStyle"/> struct.
        /// </summary>
        /// <param name="element">
        /// The Aveva database element defining this fill style.
        /// </param>
        public FillStyle(IUserFillStyle element)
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
        /// Gets the non-colour related system fill styles.
        /// </summary>
        public static IEnumerable<FillStyle> NonEmptySystemFillStyles
        {
            get
            {
                for (int n = 0; n <= 18; n++)
                {
                    yield return SystemStyle(n);
                }
            }
        }

        /// <summary>
        /// Gets the default fill styles.
        /// </summary>
        public static IEnumerable<FillStyle> DefaultFillStyles
        {
            get
            {
                return NonEmptySystemFillStyles
                .Concat(new ElementCollection<IUserFillStyle>()
                    .Select(elem => new FillStyle(elem)));
            }
        }

        /// <summary>
        /// Gets the default fill styles for use in a colour picker UI.
        /// </summary>
        public static IEnumerable<FillStyle> OffOrDefaultFillStyles
        {
            get
            {
                return Enumerable.Repeat(Off, 1).Concat(DefaultFillStyles);
            }
        }

        private IUserFillStyle FindElement()
        {
            if (Index < 0 || Index > 255)
            {
                return null;
            }

            return new ElementCollection<IUserFillStyle>()
                .Where(new AttributeValueFilter(
                    DbAttributeInstance.FSTYNO,
                    TestOperator.Equal,
                    Index.ToString(CultureInfo.InvariantCulture)))
                .FirstOrDefault();
        }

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
                case Constants.Solid:
                    return "Solid";
                default:
                    if (Index > Constants.SystemStyleIndexMin
                        && Index <= Constants.SystemStyleIndexMax)
                    {
                        return string.Format(
                            "Systemstyle {0}", Index);
                    }

                    IUserFillStyle element = Element;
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
            if (this.GetType() == obj?.GetType() && obj is FillStyle)
            {
                FillStyle other = (FillStyle)obj;
                return Equals(other);
            }

            return false;
        }

        /// <summary>
        /// Gets whether this fill style is the same as another fill style.
        /// </summary>
        /// <param name="other">
        /// The other fill style.
        /// </param>
        /// <returns>
        /// True if the fill styles are considered identical.
        /// </returns>
        public bool Equals(FillStyle other)
        {
            return Index == other.Index;
        }

        /// <summary>
        /// Gets whether two fill styles are the same.
        /// </summary>
        /// <param name="left">
        /// The first fill style.
        /// </param>
        /// <param name="right">
        /// The second fill style.
        /// </param>
        /// <returns>
        /// True if the fill styles are considered identical.
        /// </returns>
        public static bool operator ==(FillStyle left, FillStyle right)
        {
            return left.Index == right.Index;
        }

        /// <summary>
        /// Gets whether two fill styles are different.
        /// </summary>
        /// <param name="left">
        /// The first fill style.
        /// </param>
        /// <param name="right">
        /// The second fill style.
        /// </param>
        /// <returns>
        /// True if the fill styles are considered different.
        /// </returns>
        public static bool operator !=(FillStyle left, FillStyle right)
        {
            return left.Index != right.Index;
        }
    }
}
