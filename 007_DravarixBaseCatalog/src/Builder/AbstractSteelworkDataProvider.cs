/*
 * Base for steelwork data providers: subclasses add the object properties they need to the
 * protected set and implement GetData for one steel brick.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Base.Catalog.Builder
{
    public abstract class AbstractSteelworkDataProvider : ISteelworkDataProvider
    {
        protected HashSet<IProperty> RequiredObjectProperties { get; } = new HashSet<IProperty>();
        /// <summary>
        /// The explicit implementation hands interface callers the same set as a plain enumerable,
        /// so they cannot add to it.
        /// </summary>
        IEnumerable<IProperty> ISteelworkDataProvider.RequiredObjectProperties => RequiredObjectProperties;
        public abstract IAddinFittingData GetData(ISteelBrickBuildContext context, IBuildableSteelBrick steelBrick);
    }
}
