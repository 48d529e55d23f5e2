using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Construction.ConnectionPoint;
using Dravarix.Core.Construction.Girder;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Construction
{
    /// <summary>
    /// Provides extension methods for construction elements.
    /// </summary>
    public static class ConstructionUtils
    {
        /// <summary>
        /// Gets the connected hanger or <see langword="null"/>.
        /// </summary>
        /// <param name="atta">The atta.</param>
        /// <returns>A <see cref="IHanger"/> or <see langword="null"/>.</returns>
        public static IHanger ConnectedHanger(this IAttaLike atta) => atta?.ConnectedElement as IHanger;

        /// <summary>
        /// Returns the nearest counter connection point at the other end of the attached girder or <see langword="null"/>.
        /// </summary>
        /// <param name="basePoint">The base connection point.</param>
        /// <param name="synchronizer"></param>
        /// <returns>The counter point.</returns>
        public static IConnectionPoint GetCounterPointOrNull(this IConnectionPoint basePoint, Construction.Synchronizing.Synchronizer synchronizer)
        {
            if (basePoint is null || synchronizer is null)
            {
                return null;
            }

            if (!basePoint.Data.Side.IsPartlyIn(ConnectionSide.PassingBothSides))
            {
                throw new InvalidOperationException("Only passing connections can have counter points.");
            }

            IGirder baseGirder = basePoint.AttachedGirder;
            IGirder counterGirder = basePoint.OwningGirderOrNull;
            if (baseGirder is null || counterGirder is null)
            {
                return null;
            }

            IEnumerable<IConnectionPoint> candidates = synchronizer.GetObjectsOfType<IConnectionPoint>()
                .Where(p => p.Data.Side.IsPartlyIn(ConnectionSide.PassingBothSides) && counterGirder.Equals(p.AttachedGirder) && baseGirder.Equals(p.OwningGirderOrNull));

            IPosition basePosition = basePoint.Data.PositionOnAttached;

            return candidates.MinimumByOrDefault(c => c.Data.PositionOnAttached.DistanceSquared(basePosition));
        }
    }
}
