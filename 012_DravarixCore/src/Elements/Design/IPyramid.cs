using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.PPoint;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for an oriented pyramid element.
    /// </summary>
    public interface IPyramid :
        IOrientedElement
    {
        #region Properties

        /// <summary>
        ///     Gets or sets height.
        /// </summary>
        double Height { get; set; }

        /// <summary>
        ///     Gets PPoints.
        /// </summary>
        IPPoints PPoints { get; }

        /// <summary>
        ///     Gets top center.
        /// </summary>
        IPPoint TopCenter { get; }

        /// <summary>
        ///     Gets bottom center.
        /// </summary>
        IPPoint BottomCenter { get; }

        /// <summary>
        ///     Gets or sets x bottom.
        /// </summary>
        double XBottom { get; set; }

        /// <summary>
        ///     Gets or sets x offset.
        /// </summary>
        /// <para>
        ///     This is the horizontal offset between the top and bottom faces.
        /// </para>
        double XOffset { get; set; }

        /// <summary>
        ///     Gets or sets x top.
        /// </summary>
        double XTop { get; set; }

        /// <summary>
        ///     Gets or sets y bottom.
        /// </summary>
        double YBottom { get; set; }

        /// <summary>
        ///     Gets or sets y offset.
        /// </summary>
        /// <para>
        ///     This is the vertical offset between the top and bottom faces.
        /// </para>
        double YOffset { get; set; }

        /// <summary>
        ///     Gets or sets y top.
        /// </summary>
        double YTop { get; set; }

        #endregion
    }
}
