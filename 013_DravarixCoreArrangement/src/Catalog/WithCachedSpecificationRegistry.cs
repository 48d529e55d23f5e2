using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Registration;

namespace Dravarix.Core.Arrangement.Catalog
{
    /// <summary>
    /// A case insensitive registry with indexers for <see cref="IWithCachedSpecification"/> specification name.
    /// </summary>
    /// <typeparam name="T">The types to collect.</typeparam>
    public class WithCachedSpecificationRegistry<T> : StringRegistry<T> where T : class, IWithCachedSpecification
    {
        /// <inheritdoc />
        protected override string GetIndex(T item)
        {
            // The specification name is the key. The registry documentation states that this
            // lookup is case insensitive.
            return item.CachedCatSpec.CatSpecName;
        }
    }
}
