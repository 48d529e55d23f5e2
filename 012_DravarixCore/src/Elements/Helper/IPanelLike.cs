/*
 * Declares an oriented element with a read-only height, a settable surface justification and wall
 * faces, which builds its outline loop and intersects an unbounded line with itself.
 */
using Aveva.Core.Database;
using Aveva.Core.Maths.Geometry.ExtensionMethods;
using Aveva.Core.Utilities.Messaging;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Exceptions;
using Dravarix.Core.Geometry;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     The role of <see cref="PanelLike"/>, with the members it offers.
    /// </summary>
    public interface IPanelLike : IOrientedElement
    {
        double Height { get; }
        SurfaceJustification SurfaceJustification { get; set; }
        IEnumerable<IWallFace> Faces { get; }
        /// <summary>
        /// The vertices are a params array, so callers can list them inline or pass one array.
        /// </summary>
        void CreateLoop(double height, params IXYPosition[] vertices);
        PickedWallFace IntersectionOrNull(IUnboundedLine line);
    }
}
