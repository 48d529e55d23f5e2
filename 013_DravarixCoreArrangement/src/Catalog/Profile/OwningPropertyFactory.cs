/*
 * Produces the sequences of owning-property states that say how a profile can be attached to.
 * These cover clamping with width and flange gaps, counterplates on the web or flange side with
 * width and depth gaps, and combinations of flat and boltable flags. Each method is a lazy
 * iterator, so states are created only when the result is enumerated, and each enumeration calls
 * GetState again.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    public static class OwningPropertyFactory
    {
        /// <summary>
        /// The Present marker comes first, followed by gap states built from the given width and
        /// flange thickness.
        /// </summary>
        public static IEnumerable<IState> AddClamping(double width, double flange)
        {
            yield return OwningProperties.Clampable.Present;
            yield return GapProperties.ClampingWidthGap.GetState(width);
            yield return GapProperties.ClampingFlangeThickness.GetState(flange);
        }

        /// <summary>
        /// The web and flange variants share the same gap properties and differ only in the side
        /// marker yielded first.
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

        public static IEnumerable<IState> AddRegularFlatAndBoltable()
        {
            yield return OwningProperties.RegularFlat.Present;
            yield return OwningProperties.RegularBoltable.Present;
        }

        public static IEnumerable<IState> AddCrossAndRegularFlat()
        {
            yield return OwningProperties.CrossFlat.Present;
            yield return OwningProperties.RegularFlat.Present;
        }

        /// <summary>
        /// Cross states are yielded before the regular ones, flats before boltables.
        /// </summary>
        public static IEnumerable<IState> AddCrossAndRegularFlatAndBoltable()
        {
            yield return OwningProperties.CrossFlat.Present;
            yield return OwningProperties.RegularFlat.Present;
            yield return OwningProperties.CrossBoltable.Present;
            yield return OwningProperties.RegularBoltable.Present;
        }
    }
}
