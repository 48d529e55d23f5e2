/*
 * Maps P-line identifiers to positionings. The default dictionary comparer uses IPLineIdentifier's
 * IEquatable.Equals together with GetHashCode for key lookups.
 */
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Steelwork;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor
{
    public interface IReconstructionData
    {
        IDictionary<IPLineIdentifier, Positioning> PoslinePositionings { get; }
    }
}
