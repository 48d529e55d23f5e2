/*
 * Geometry of the owning element at a connection: its type, a major profile that may be null,
 * orientation, plane normal, main and first profile sides, true cut length, bounded line, and
 * touch positions keyed by position-line identifier.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.Registration;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public interface IOwningData
    {
        OwningType OwningType { get; }

        IProfile OwningMajorProfileOrNull { get; }

        IOrientation OwningOrientation { get; }

        IDirection OwningPlaneNormal { get; }

        ProfileSide MainOwningSide { get; }

        ProfileSide FirstOwningSide { get; }

        double OwningTrueCutLength { get; }

        IBoundedLine OwningBoundedLine { get; }

        IDictionary<IPLineIdentifier, IPosition> TouchPositionsOnOwning { get; }
    }
}
