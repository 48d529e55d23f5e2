using Aveva.Core.Database;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="FreeFixing"/>, with the members it offers.
    /// </summary>
    public interface IFreeDesignElement : IStructuralElement
    {
    }
}
