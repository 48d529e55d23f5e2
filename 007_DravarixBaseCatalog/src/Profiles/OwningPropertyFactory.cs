/*
 * Produces lazy sequences of owning-profile states. Each sequence starts with a presence marker
 * for a capability such as clamping, counterplates, flat faces or boltability, followed where
 * relevant by gap states built from the given measurements. Because these methods are iterators,
 * the states are created only when a caller enumerates the result, and afresh on each enumeration.
 */
using Dravarix.Base.Catalog.Configuration;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Profiles
{
    public static class OwningPropertyFactory
    {
        /// <summary>
        /// The Clampable marker, then width-gap and flange-thickness states built from the two
        /// values.
        /// </summary>
        public static IEnumerable<IState> AddClamping(double width, double flange)
        {
            yield return OwningProperties.Clampable.Present;
            yield return GapProperties.ClampingWidthGap.GetState(width);
            yield return GapProperties.ClampingFlangeThickness.GetState(flange);
        }

        /// <summary>
        /// The web and flange counterplate sets share the same width and depth gap properties and
        /// differ only in their presence marker.
        /// </summary>
        public static IEnumerable<IState> AddWebCounterplate(double width, double depth)
        {
            yield return OwningProperties.CounterplatableAtWebSide.Present;
            yield return GapProperties.CounterplateWidthGap.GetState(width);
            yield return GapProperties.CounterplateDepthGap.GetState(depth);
        }

        public static IEnumerable<IState> AddFlangeCounterplate(double width, double depth)
        {
            yield return OwningProperties.CounterplatableAtFlangeSide.Present;
            yield return GapProperties.CounterplateWidthGap.GetState(width);
            yield return GapProperties.CounterplateDepthGap.GetState(depth);
        }

        /// <summary>
        /// A thickness of zero (the default) or below adds no drill-side thickness state, e.g. 0
        /// yields two states and 8 yields three.
        /// </summary>
        public static IEnumerable<IState> AddRegularFlatAndBoltable(double thickness = 0)
        {
            yield return OwningProperties.RegularFlat.Present;
            yield return OwningProperties.RegularBoltable.Present;
            if (thickness > 0) { yield return GapProperties.DrillSideThickness.GetState(thickness); }
        }

        public static IEnumerable<IState> AddCrossAndRegularFlat()
        {
            yield return OwningProperties.CrossFlat.Present;
            yield return OwningProperties.RegularFlat.Present;
        }

        /// <summary>
        /// Cross and regular variants of both the flat and boltable markers, with the same
        /// thickness rule as AddRegularFlatAndBoltable.
        /// </summary>
        public static IEnumerable<IState> AddCrossAndRegularFlatAndBoltable(double thickness = 0)
        {
            yield return OwningProperties.CrossFlat.Present;
            yield return OwningProperties.RegularFlat.Present;
            yield return OwningProperties.CrossBoltable.Present;
            yield return OwningProperties.RegularBoltable.Present;
            if (thickness > 0) { yield return GapProperties.DrillSideThickness.GetState(thickness); }
        }
    }
}
