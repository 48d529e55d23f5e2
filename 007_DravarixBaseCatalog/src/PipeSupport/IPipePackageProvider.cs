/*
 * Combines a filterable package provider with a state collector. InitializeWith sets it up from a
 * row identifier.
 */
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;

namespace Dravarix.Base.Catalog.PipeSupport
{
    public interface IPipePackageProvider : IFilterablePackageProvider, IStatesCollector
    {
        void InitializeWith(RowIdentifier rowIdentifier);
    }
}
