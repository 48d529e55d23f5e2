/*
 * Geometry of the attached section at a connection: main profile, orientation, and per-positioning
 * profile sides, position lines and directions, plus true cut length, touch position and each
 * position line's start. SteelworkDataProvider indexes AttachedPoslines by a brick's positioning,
 * so every positioning in use needs an entry.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public interface IAttachedSectionData 
    {
        IProfile AttachedMainProfile { get; }

        IOrientation AttachedOrientation { get; }

        IDictionary<Positioning, ProfileSide> AttachedProfileSides { get; }

        IDictionary<Positioning, IPLineIdentifier> AttachedPoslines { get; }

        IDictionary<Positioning, IDirection> AttachedDirections { get; }

        double AttachedTrueCutLength { get; }

        IPosition TouchPositionOnAttached { get; }

        IPosition GetStartOfPLine(IPLineIdentifier pLine);
    }
}
