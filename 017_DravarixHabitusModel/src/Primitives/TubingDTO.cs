/*
 * Serializable form of a Tubing that stores the center and diameter expressions as text
 * attributes, converted back by parsing each with ExpressionParser.
 */
using System.Xml.Serialization;

using Dravarix.Habitus.Model.Expressions.Syntax;

namespace Dravarix.Habitus.Model.Primitives
{
    [XmlType("tubing")]
    public
    class TubingDTO : AnyPrimitiveDTO
    {
    #region Properties

        [XmlAttribute("center")]
        public string? Center { get; set; }

        [XmlAttribute("diameter")]
        public string? Diameter { get; set; }

    #endregion // Properties

    #region Methods

        protected
        override AnyPrimitive ToPrimitiveInternal()
        {
            // A missing attribute leaves null, and the ! does not stop that null from reaching
            // ExpressionParser.Parse.
            return new Tubing(
                new(ExpressionParser.Parse(Center!)),
                new(ExpressionParser.Parse(Diameter!)));
        }

    #endregion // Methods

    #region Constructors & destructors

        public
        TubingDTO()
        {
            // NOP
        }

    #endregion // Constructors & destructors

    #region Internal constructors & destructors

        internal
        TubingDTO(Tubing tubing)
            : base(tubing)
        {
            // Each expression is written through its ToString, and null formats as an empty
            // string.
            Center = $"{tubing.Center.Expression}";
            Diameter = $"{tubing.Diameter.Expression}";
        }

    #endregion // Internal constructors & destructors
    }
}
