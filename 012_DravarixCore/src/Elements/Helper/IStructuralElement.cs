using Aveva.Core.Database;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     The role of <see cref="StructuralCatalogDefinedElement"/>, with the members it offers.
    /// </summary>
    public interface IStructuralElement : ICatalogueDefinedElement
    {
        string Function { get; set; }
    }
}
