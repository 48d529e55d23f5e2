using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Dravarix.Core.Elements.Admin;
using Dravarix.Core.Filters;

namespace Dravarix.Core.Attributes
{
    /// <summary>
    /// The font for text and dimensions in a drawing.
    /// </summary>
    public struct DraftFont
    {
        /// <summary>
        /// Gets or sets the font index which uniquely identifies the font.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The value is 0 or less for invalid values.
        /// </para>
        /// <para>
        /// For Aveva fonts, the values 1 to 4 are the upright fonts 1 to 4,
        /// and 63 is font 6. Otherwise the value is 10 times the font
        /// (1 to 5) plus the style:
        /// </para>
        /// <list type="table">
        /// <listheader>
        /// <term>Style</term>
        /// <description>Bold, Slant</description>
        /// </listheader>
        /// <item><term>0, 1</term><description>Upright</description></item>
        /// <item><term>2</term><description>Oblique</description></item>
        /// <item><term>3</term><description>Backslanted</description></item>
        /// <item><term>4</term><description>Bold, Upright</description></item>
        /// <item><term>5</term><description>Bold, Oblique</description></item>
        /// <item><term>6</term><description>Bold, Backslanted</description></item>
        /// </list>
        /// <para>
        /// For TrueType fonts, the value is the font number (1 to 63)
        /// plus an offset for the style:
        /// </para>
        /// <list type="table">
        /// <listheader>
        /// <term>Offset</term>
        /// <description>Bold, Slant</description>
        /// </listheader>
        /// <item><term>0</term><description>Upright</description></item>
        /// <item><term>1000</term><description>Bold, Upright</description></item>
        /// <item><term>2000</term><description>Oblique</description></item>
        /// <item><term>3000</term><description>Bold, Oblique</description></item>
        /// </list>
        /// </remarks>
        public int Index { get; set; }

        /// <summary>
        /// Gets the font type: Aveva, TrueType, or invalid.
        /// </summary>
        public FontType FontType
        {
            get
            {
                return DecodeFontType(Index);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the font is bold.
        /// </summary>
        /// <remarks>
        /// See <see cref="Index"/> for details.
        /// </remarks>
        public bool Bold
        {
            get
            {
                bool bold;
                if (FontType == FontType.Aveva)
                {
                    int family;
                    AvevaFontSlant slant;
                    if (DecodeAvevaFontIndex(Index, out family, out bold, out slant))
                    {
                        return bold;
                    }
                }
                else
                {
                    int family;
                    AvevaFontSlant slant;
                    if (DecodeTrueTypeFontIndex(Index, out family, out bold, out slant))
                    {
                        return bold;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the slanting of the font.
        /// </summary>
        /// <remarks>
        /// See <see cref="Index"/> for details.
        /// </remarks>
        public AvevaFontSlant Slant
        {
            get
            {
                AvevaFontSlant slant;
                if (FontType == FontType.Aveva)
                {
                    int family;
                    bool bold;
                    if (DecodeAvevaFontIndex(Index, out family, out bold, out slant))
                    {
                        return slant;
                    }
                }
                else
                {
                    int family;
                    bool bold;
                    if (DecodeTrueTypeFontIndex(Index, out family, out bold, out slant))
                    {
                        return slant;
                    }
                }

                return AvevaFontSlant.Upright;
            }
        }

        /// <summary>
        /// Gets the actual value in the database.
        /// </summary>
        public int FontNumber
        {
            get
            {
                int family;
                int fontNumber;
                bool bold;
                AvevaFontSlant slant;
                if (DecodeAvevaFontIndex(Index, out family, out bold, out slant))
                {
                    return family;
                }

                if (DecodeTrueTypeFontIndex(Index, out fontNumber, out bold, out slant))
                {
                    return fontNumber;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets the database element that contains the font data.
        /// </summary>
        public IFontElement Element
        {
            get
            {
                int family;
                int fontNumber;
                bool bold;
                AvevaFontSlant slant;
                if (DecodeAvevaFontIndex(Index, out family, out bold, out slant))
                {
                    return
                        new ElementCollection<IFontFile>()
                        .Skip(family - 1)
                        .FirstOrDefault();
                }

                if (DecodeTrueTypeFontIndex(Index, out fontNumber, out bold, out slant))
                {
                    return
                        new ElementCollection<ITrueTypeFont>()
                        .Where(
                            new AttributeValueFilter(
                                DbAttributeInstance.TTFIND,
                                TestOperator.Equal,
                                fontNumber.ToString(CultureInfo.InvariantCulture)))
                        .FirstOrDefault();
                }

                return null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraftFont"/> struct.
        /// </summary>
        /// <param name="index">
        /// The raw database value.
        /// </param>
        /// <seealso cref="Index"/>
        public DraftFont(int index)
            : this()
        {
            Index = index;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraftFont"/> struct.
        /// </summary>
        /// <param name="family">
        /// Which font of the corresponding font type to use,
        /// for example 3 (for Aveva font 3, or font 3 of the 12 draft fonts
        /// that might be set up on the database).
        /// </param>
        /// <param name="bold">
        /// Whether to draw the font in an emboldened style.
        /// </param>
        /// <param name="slant">
        /// The slant of the font (whether or not it is oblique or
        /// italic).
        /// </param>
        /// <seealso cref="Index"/>
        public DraftFont(
            int family,
            bool bold,
            AvevaFontSlant slant)
            : this()
        {
            Index = 0;
            switch (family > 0 && family <= 6 ? FontType.Aveva : DecodeFontType(family))
            {
                case FontType.Aveva:
                    Index = EncodeAvevaFontIndex(family, bold, slant);
                    break;
                case FontType.TrueType:
                    Index = EncodeTrueTypeFontIndex(family, bold, slant);
                    break;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraftFont"/> struct.
        /// </summary>
        /// <param name="element">
        /// A database element that describes the font (TRUE or ITF.)
        /// </param>
        /// <seealso cref="Index"/>
        public DraftFont(
            IFontElement element)
            : this()
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            Index = element.Index;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DraftFont"/> struct.
        /// </summary>
        /// <param name="element">
        /// A database element that describes the font (TRUE or ITF.)
        /// </param>
        /// <param name="bold">
        /// Whether a bold variation of the font is wanted.
        /// </param>
        /// <param name="slant">
        /// The slant of the font (whether or not it is oblique or
        /// italic).
        /// </param>
        /// <seealso cref="Index"/>
        public DraftFont(
            IFontElement element,
            bool bold,
            AvevaFontSlant slant)
            : this()
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            var fontFile = element as IFontFile;
            if (fontFile != null)
            {
                Index = EncodeAvevaFontIndex(
                    fontFile.Index,
                    bold,
                    slant);
                return;
            }

            var trueTypeFont = element as ITrueTypeFont;
            if (trueTypeFont != null)
            {
                Index = EncodeTrueTypeFontIndex(
                    trueTypeFont.Index,
                    bold,
                    slant);
                return;
            }

            throw new ArgumentException("element");
        }

        /// <summary>
        /// Gets the draft fonts mentioned in the appgi database.
        /// </summary>
        /// <remarks>
        /// <para>
        /// There appear to be 4 star fonts and 12 Draft fonts.
        /// </para>
        /// </remarks>
        [Obsolete("Does not work at the moment.")]
        public static IEnumerable<DraftFont> BasicFonts
        {
            get
            {
                return
                    new ElementCollection<IFontElement>()
                    .Select(elem => new DraftFont(elem))
                    .OrderBy(font => font.Index);
            }
        }

        private static FontType DecodeFontType(int index)
        {
            if (index <= 0)
            {
                return FontType.Invalid;
            }

            int low = index % 1000;
            int high = index / 1000;

            if (low > 63)
            {
                return FontType.Invalid;
            }

            if (high > 3)
            {
                return FontType.Invalid;
            }

            if (high == 0)
            {
                if (low <= 4)
                {
                    return FontType.Aveva;
                }

                if (low <= 9)
                {
                    return FontType.TrueType;
                }

                if (low == 63)
                {
                    return FontType.Aveva;
                }

                int font = low / 10;
                int style = low % 10;
                if (style > 6)
                {
                    return FontType.TrueType;
                }

                if (font <= 5)
                {
                    return FontType.Aveva;
                }

                return FontType.TrueType;
            }

            return low == 0
                ? FontType.Invalid : FontType.TrueType;
        }

        private static bool DecodeAvevaFontIndex(
            int index, out int family, out bool bold, out AvevaFontSlant slant)
        {
            family = 0;
            bold = false;
            slant = AvevaFontSlant.Upright;

            if (index <= 0)
            {
                return false;
            }

            if (index <= 4)
            {
                family = index;
                bold = false;
                slant = AvevaFontSlant.Upright;
                return true;
            }

            if (index <= 9)
            {
                return false;
            }

            if (index == 63)
            {
                family = 6;
                bold = false;
                slant = AvevaFontSlant.Upright;
                return true;
            }

            family = index / 10;
            if (family < 1 || family > 5)
            {
                return false;
            }

            switch (index % 10)
            {
                case 0:
                    bold = false;
                    slant = AvevaFontSlant.Upright;
                    return true;
                case 1:
                    bold = false;
                    slant = AvevaFontSlant.Upright;
                    return true;
                case 2:
                    bold = false;
                    slant = AvevaFontSlant.Italic;
                    return true;
                case 3:
                    bold = false;
                    slant = AvevaFontSlant.ReverseItalic;
                    return true;
                case 4:
                    bold = true;
                    slant = AvevaFontSlant.Upright;
                    return true;
                case 5:
                    bold = true;
                    slant = AvevaFontSlant.Italic;
                    return true;
                case 6:
                    bold = true;
                    slant = AvevaFontSlant.ReverseItalic;
                    return true;
                default:
                    return false;
            }
        }

        private static bool DecodeTrueTypeFontIndex(
            int index, out int family, out bool bold, out AvevaFontSlant slant)
        {
            family = 0;
            bold = false;
            slant = AvevaFontSlant.Upright;
            if (index <= 0)
            {
                return false;
            }

            family = index % 1000;

            switch (index / 1000)
            {
                case 0:
                    bold = false;
                    slant = AvevaFontSlant.Upright;
                    return true;
                case 1:
                    bold = true;
                    slant = AvevaFontSlant.Upright;
                    return true;
                case 2:
                    bold = false;
                    slant = AvevaFontSlant.Italic;
                    return true;
                case 3:
                    bold = true;
                    slant = AvevaFontSlant.Italic;
                    return true;
                default:
                    return false;
            }
        }

        private static int EncodeAvevaFontIndex(
            int family, bool bold, AvevaFontSlant slant)
        {
            if (family == 6)
            {
                return 63;
            }

            if (family < 1 || family > 5)
            {
                return 0;
            }

            int style = EncodeAvevaFontStyle(bold, slant);

            return (10 * family) + style;
        }

        private static int EncodeTrueTypeFontIndex(
            int family, bool bold, AvevaFontSlant slant)
        {
            if (family <= 0 || family > 63)
            {
                return 0;
            }

            int high = 0;
            if (bold)
            {
                switch (slant)
                {
                    case AvevaFontSlant.Upright:
                        high = 1000;
                        break;
                    case AvevaFontSlant.Italic:
                        high = 3000;
                        break;
                }
            }
            else
            {
                switch (slant)
                {
                    case AvevaFontSlant.Upright:
                        high = 0;
                        break;
                    case AvevaFontSlant.Italic:
                        high = 2000;
                        break;
                }
            }

            return high + family;
        }

        private static int EncodeAvevaFontStyle(
            bool bold, AvevaFontSlant slant)
        {
            if (bold)
            {
                switch (slant)
                {
                    case AvevaFontSlant.Upright:
                        return 4;
                    case AvevaFontSlant.Italic:
                        return 5;
                    case AvevaFontSlant.ReverseItalic:
                        return 6;
                }
            }
            else
            {
                switch (slant)
                {
                    case AvevaFontSlant.Upright:
                        return 1;
                    case AvevaFontSlant.Italic:
                        return 2;
                    case AvevaFontSlant.ReverseItalic:
                        return 3;
                }
            }

            return 0;
        }

        /// <summary>
        /// Gets a display-friendly, localized representation of the value.
        /// </summary>
        /// <returns>
        /// A text string.
        /// </returns>
        public override string ToString()
        {
            string fontShape = string.Empty;
            AvevaFontSlant slant = Slant;
            if (slant != AvevaFontSlant.Upright)
            {
                fontShape = slant.ToString();
            }

            if (Bold)
            {
                fontShape = ("Bold " + fontShape).Trim();
            }

            IFontElement element = Element;
            var fontFile = element as IFontFile;
            if (fontFile != null)
            {
                if (fontFile.IsUserDefined)
                {
                    return string.Format(
                        "{0}: {1} [User] {2} {3}",
                        Index,
                        fontShape,
                        fontFile.UserFontFileName,
                        fontFile.UserBoldFontFileName);
                }

                return string.Format(
                    "{0}: {1} [System] {2} {3}",
                    Index,
                    fontShape,
                    fontFile.SystemFontType,
                    fontFile.SystemFontStyle);
            }

            var trueTypeFont = element as ITrueTypeFont;
            if (trueTypeFont != null)
            {
                return trueTypeFont.Description + " " + fontShape;
            }

            return $"Font {Index}";
        }
    }
}
