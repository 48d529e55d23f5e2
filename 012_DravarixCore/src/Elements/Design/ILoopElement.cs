using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;
using System.Collections.Generic;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Internal interface for a loop element.
    /// </summary>
    internal interface ILoopElement : IElement
    {
        /// <summary>
        ///     Gets vertices (read-only).
        /// </summary>
        IEnumerable<IVertex> Vertices { get; }
    }
}
