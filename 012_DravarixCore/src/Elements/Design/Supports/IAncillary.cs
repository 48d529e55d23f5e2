using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Design;

using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.PPoint;
using Dravarix.Core.Utils;

using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Supports
{
    /// <summary>
    ///     Interface for an ancillary element.
    /// </summary>
    public interface IAncillary : IPipeAttaLike
    {
        /// <summary>
        ///     Gets or sets support component used by this ancillary.
        /// </summary>
        IElement ComponentReference { get; set; }
    }
}
