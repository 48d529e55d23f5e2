using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.PPoint;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for a hanger rod element.
    ///     <para>
    ///         A rod element is both a hanger member and a structural element (like for hanger restraint targeting structural
    ///         element.
    ///     </para>
    /// </summary>
    public interface IRod :
        IHangerMember,
        IRodCaster,
        ITubingLike
    {
        /// <summary>
        ///     Gets rod caster (read-only).
        /// </summary>
        IRodCaster Caster { get; }
    }
}
