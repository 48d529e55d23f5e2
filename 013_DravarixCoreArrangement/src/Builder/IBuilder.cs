using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Core.Arrangement.Builder
{
    /// <summary>
    /// A builder and the object properties it needs (<see cref="AbstractBuilder"/>).
    /// </summary>
    public interface IBuilder
    {
        IEnumerable<IProperty> RequiredObjectProperties { get; }
    }
}
