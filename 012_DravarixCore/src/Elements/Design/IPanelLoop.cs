using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using System.Collections.Generic;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Internal interface for a panel loop element.
    /// </summary>
    internal interface IPanelLoop : IElement
    {
        /// <summary>
        ///     Gets or sets height.
        /// </summary>
        /// <para>
        ///     If not divisible by two, then any extra height is allocated towards the center of the loop.
        /// </para>
        double Height { get; set; }

        /// <summary>
        ///     Gets or sets surface justification.
        /// </summary>
        SurfaceJustification SurfaceJustification { get; set; }

        /// <summary>
        ///     Gets panel vertices (read-only).
        /// </summary>
        IEnumerable<IPanelVertex> Vertices { get; }

        #region Commands

        /// <summary>
        ///     Creates a panel vertex.
        /// </summary>
        /// <param name="position">Position of the panel vertex.</param>
        void CreateVertex(IPosition position);

        #endregion
    }
}
