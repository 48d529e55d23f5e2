using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;
using Aveva.Core.Utilities;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for a spine.
    /// </summary>
    public interface ISpine : IElement
    {
        #region Properties

        /// <summary>
        ///     Gets or sets y direction for the cross sections.
        /// </summary>
        /// <para>
        ///     This is applied to all cross sections on the spine.
        /// </para>
        IDirection YDirection { get; set; }

        /// <summary>
        ///     Gets is single straight line.
        /// </summary>
        bool IsSingleStraightLine { get; }

        /// <summary>
        ///     Gets start of spine.
        /// </summary>
        IPointOnSpine Start { get; }

        /// <summary>
        ///     Gets end of spine.
        /// </summary>
        IPointOnSpine End { get; }

        /// <summary>
        ///     Gets as straight line.
        /// </summary>
        /// <para>
        ///     This assumes the spine is a single straight line.
        /// </para>
        IBoundedLine AsStraightLine { get; }

        /// <summary>
        ///     Gets or sets plane normal at start of spine.
        /// </summary>
        IDirection PlaneNormalAtStart { get; set; }

        /// <summary>
        ///     Gets or sets plane normal at end of spine.
        /// </summary>
        IDirection PlaneNormalAtEnd { get; set; }
        #endregion

        #region Commands

        /// <summary>
        ///     Adds a line to a position.
        /// </summary>
        /// <param name="position">Terminating position of the new line.</param>
        /// <returns>
        ///     Resulting point on spine.
        /// </returns>
        IPointOnSpine AddLineTo(IPosition position);

        /// <summary>
        ///     Creates a point on spine.
        /// </summary>
        /// <returns>
        ///     Point on spine created.
        /// </returns>
        IPointOnSpine CreatePointOnSpine();

        #endregion
    }
}
