using Dravarix.Base.Addin.Elements;
using System.Linq;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Interface for a hatch pattern element.
    /// </summary>
    public interface IHatchPattern :
        IElement
    {
        #region Properties

        /// <summary>
        ///     Gets owning user fill style.
        /// </summary>
        IUserFillStyle Owner { get; }

        /// <summary>
        ///     Gets or sets angle (default value is 0).
        /// </summary>
        double Angle { get; set; }

        /// <summary>
        ///     Gets or sets separation mm or zero (default value is 0).
        /// </summary>
        double Separation { get; set; }

        /// <summary>
        ///     Gets or sets offset from the boundary in mm (default value is 0).
        /// </summary>
        double Offset { get; set; }

        /// <summary>
        ///     Gets or sets line style (default value is <see cref="LineStyle.Solid" />).
        /// </summary>
        LineStyle LineStyle { get; set; }

        /// <summary>
        ///     Gets or sets line pattern offset (default value is 0).
        ///     <para>
        ///         Meaningful for a <c>Dashed</c>, <c>SpaceDash</c> or <c>SpaceOnly</c> pattern, but not for <c>SpecifiedStyle</c>
        ///         or <c>Solid</c>.
        ///     </para>
        /// </summary>
        double LinePatternOffset { get; set; }

        /// <summary>
        ///     Gets or sets line pattern advance (default value is 0).
        /// </summary>
        double LinePatternAdvance { get; set; }

        #endregion
    }
}
