/*
 * Joins attached, owning and reconstruction data with the side, angle, touch gap, and center and
 * side alignment flags.
 */
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public interface ISteelPreSelectionData : IAttachedSectionData, IOwningData, IReconstructionData
    {
        ConnectionSide Side { get; }

        double Angle { get; }

        double TouchGap { get; }

        bool CenterAligned { get; }
 
        bool FirstSideAligned { get; }

        bool SecondSideAligned { get; }
    }
}
