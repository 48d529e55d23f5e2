/*
 * An item identified by an element, with related elements, that reports whether it needs a build,
 * can be forced to rebuild, and rebuilds.
 */
using System.Collections.Generic;
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Base.Catalog.Synchronizing
{
    public interface ISynchronizable
    {
        IAddinElement IdentificationElement { get; }
        IEnumerable<IAddinElement> RelatedElements { get; }
        bool ForceRebuild { get; set; }
        bool RequiresBuild();
        void Rebuild();
    }
}
