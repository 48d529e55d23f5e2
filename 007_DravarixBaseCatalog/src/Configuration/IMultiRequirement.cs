/*
 * A requirement that exposes a mutable collection of sub-requirements.
 */
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Configuration
{
    public interface IMultiRequirement : IRequirement
    {
        ICollection<IRequirement> Requirements { get; }
    }
}
