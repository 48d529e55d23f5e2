/*
 * Describes a synchronizable girder built around one section, with connection points at its start
 * and end and further links between them. AllLinks gathers every link. The girder can change its
 * main profile, be rotated or moved, be placed between two positions, and force all of its links
 * to rebuild.
 */
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Geometry;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Girder
{
    public interface IGirder : ISynchronizable
    {
        IAddinSectionElement Section { get; }

        IConnectionPoint StartLink { get; }

        IConnectionPoint EndLink { get; }

        IEnumerable<ISynchronizable> BetweenLinks { get; }

        IEnumerable<ISynchronizable> AllLinks { get; }

        void SetMainProfile(AddinProfile mainProfile);

        void RotateBy(double degree);

        void RotateNaZTowards(IDirection direction);

        void SetPosition(IPosition startPosition, IPosition endPosition);

        void Move(IDirection direction, double distance);

        void ForceBuildAllLinks();
    }
}
