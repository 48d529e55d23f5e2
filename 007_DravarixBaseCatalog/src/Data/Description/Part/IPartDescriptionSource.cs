/*
 * Groups part descriptions under one DravarixId.
 */
using Dravarix.Base.Catalog.Data.Pipework;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Data.Description.Part
{
    public interface IPartDescriptionSource 
    {
        string DravarixId { get; }

        IEnumerable<IPartDescription> Descriptions { get; }
    }
}
