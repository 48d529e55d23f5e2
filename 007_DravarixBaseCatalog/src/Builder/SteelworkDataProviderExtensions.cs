/*
 * Helpers for steelwork data providers: one overload replaces the design parameters a provider
 * computed, and the other repeats a base-data blueprint as a lazy sequence.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Builder
{
    public static class SteelworkDataProviderExtensions
    {
        public static IAddinFittingData GetData(this ISteelworkDataProvider dataProvider, ISteelBrickBuildContext context, IBuildableSteelBrick steelBrick, IDictionary<string, double> designParameter)
        {
            var prototype = dataProvider.GetData(context, steelBrick);
            prototype.DesignParameter = designParameter;
            return prototype;
        }

        #region TimesToBlueprint

        /// <summary>
        /// Deferred: nothing is read until enumeration. A null receiver, a null blueprint, or a
        /// count of zero or less yields an empty sequence, while a count of 3 yields the same
        /// blueprint instance three times.
        /// </summary>
        internal static IEnumerable<IBlueprint> TimesToBlueprint(this IBaseData data, int count)
        {
            var bp = data?.Blueprint;
            if (bp == null) yield break;
            for (int i = 0; i < count; i++)
            {
                yield return bp;
            }
        }

        #endregion TimesToBlueprint
    }
}
