using Dravarix.Base.Geometry;
using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     Role of the elements that implement it, as its callers use it.
    /// </summary>
    public interface ISectionLike : IStructuralElement, IAddinSectionElement
    {
        IPosition StartPosition { get; }

        IPosition EndPosition { get; }

        IFittingLike CreateFittingLike();

        string GenericType { get; }
    }
}
