/*
 * Publishes one state carrying the row identifier's RowFamily under the pipework family property,
 * or an empty state set when the identifier is null.
 */
using System.Collections.Generic;
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public class PipePackageIdentifierStateProvider : IStatesProvider
    {
        public StateSet States { get; }
      
        public IList<IStatesCollector> ConnectedCollectors { get; } = new List<IStatesCollector>();

        public PipePackageIdentifierStateProvider(RowIdentifier rowIdentifier)
        {
            States = new StateSet();
            // States is created before this check, so it is never null even when nothing is added.
            if (rowIdentifier == null)
            {
                return;
            }

            States.Add(FavouriteProperties.PipeworkFamilyRow.GetState(rowIdentifier.RowFamily));
        }
    }
}
