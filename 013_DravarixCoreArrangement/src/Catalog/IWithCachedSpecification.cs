using Dravarix.Core.Arrangement.Cache;

namespace Dravarix.Core.Arrangement.Catalog
{
    /// <summary>
    /// An item known by its cached specification; <see cref="WithCachedSpecificationRegistry{T}"/> keys it by the specification name.
    /// </summary>
    public interface IWithCachedSpecification
    {
        ICachedCatSpec CachedCatSpec { get; }
    }
}
