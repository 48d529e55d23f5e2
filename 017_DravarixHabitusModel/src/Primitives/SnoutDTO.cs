/*
 * Serializable form of a Snout that holds each field's expression as text in an XML attribute. The
 * internal constructor formats each expression with string interpolation, and ToPrimitiveInternal
 * parses the text back with ExpressionParser, so a round trip depends on that text being
 * parseable.
 */
using System.Xml.Serialization;

using Dravarix.Habitus.Model.Expressions.Syntax;

namespace Dravarix.Habitus.Model.Primitives
{
    /// <summary>
    /// The element and attribute names differ from the property names, such as up-axis for AAxis
    /// and top-offset for TopBOffset.
    /// </summary>
    [XmlType("snout")]
    public
    class SnoutDTO : AnyPrimitiveDTO
    {
    #region Properties

        [XmlAttribute("bottom")]
        public string? BottomCenter { get; set; }

        [XmlAttribute("up-axis")]
        public string? AAxis { get; set; }

        [XmlAttribute("offset-axis")]
        public string? BAxis { get; set; }

        [XmlAttribute("height")]
        public string? Height { get; set; }

        [XmlAttribute("bottom-diam")]
        public string? BottomDiameter { get; set; }

        [XmlAttribute("top-diam")]
        public string? TopDiameter { get; set; }

        [XmlAttribute("top-offset")]
        public string? TopBOffset { get; set; }

    #endregion // Properties

    #region Methods

        /// <summary>
        /// A missing attribute leaves its property null; the ! only silences the nullable warning,
        /// so the null still reaches ExpressionParser.Parse.
        /// </summary>
        protected
        override AnyPrimitive ToPrimitiveInternal()
        {
            return new Snout
            {
                BottomCenter = new(ExpressionParser.Parse(BottomCenter!)),
                AAxis = new(ExpressionParser.Parse(AAxis!)),
                BAxis = new(ExpressionParser.Parse(BAxis!)),
                Height = new(ExpressionParser.Parse(Height!)),
                BottomDiameter = new(ExpressionParser.Parse(BottomDiameter!)),
                TopDiameter = new(ExpressionParser.Parse(TopDiameter!)),
                TopBOffset = new(ExpressionParser.Parse(TopBOffset!))
            };
        }

    #endregion // Methods

    #region Constructors & destructors

        /// <summary>
        /// XmlSerializer requires a public parameterless constructor to create instances when
        /// reading.
        /// </summary>
        public
        SnoutDTO()
        {
            // NOP
        }

    #endregion // Constructors & destructors

    #region Internal constructors & destructors

        internal
        SnoutDTO(Snout snout)
            : base(snout)
        {
            // Interpolation calls ToString on the expression and yields an empty string if it is
            // null.
            BottomCenter = $"{snout.BottomCenter.Expression}";
            AAxis = $"{snout.AAxis.Expression}";
            BAxis = $"{snout.BAxis.Expression}";
            Height = $"{snout.Height.Expression}";
            BottomDiameter = $"{snout.BottomDiameter.Expression}";
            TopDiameter = $"{snout.TopDiameter.Expression}";
            TopBOffset = $"{snout.TopBOffset.Expression}";
        }

    #endregion // Internal constructors & destructors
    }
}
