/*
 * Pre-selection data for couplings, extended by top and bottom alignment flags.
 */
using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public interface ICouplingPreSelectionData : ISteelPreSelectionData, IReconstructionData
    {
        bool TopAligned { get; }

        bool BottomAligned { get; }
    }
}
