using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.AssemblyKits;

namespace Dravarix.Base.Catalog.Data.Pipework
{
    public interface IPipeLinkageData 
    {
        string LinkageDravarixId { get; }

        double BaseHeight { get; }

        RodSize SupportedRodSize { get; }

        double MinimumRodLength { get; }

        ConnectionType ConnectionType { get; }

        IPresentProperty Orientation { get; }

        IPresentProperty Fixation { get; }

        /// <summary>
        /// Gets just an instance of the rod provider used to create the linkage.
        /// This is used to make Rod-Specific things.
        /// </summary>
        /// <value>The rod provider.</value>
        object RodProvider { get; }

        PipeEndBrick Successor { get; }
    }
}
