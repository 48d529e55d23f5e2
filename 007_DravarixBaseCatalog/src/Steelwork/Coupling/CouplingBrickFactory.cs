using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Base.Catalog.Steelwork.Coupling
{
    /// <summary>
    /// Factory for coupling bricks each with a configuration representing a distinct method of placement.
    /// </summary>
    public static class CouplingBrickFactory
    {
        /// <summary>
        /// Get bricks for the positioning above or below the attached profile.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="family"></param>
        /// <param name="sideProperty">Required side property that should be demanded by the bricks or null if not required</param>
        /// <returns></returns>
        public static ICollection<CouplingBrick> GetLonelyForTopBottom(IBaseData data, IFamily family, ProfileSideProperty sideProperty = null)
        {
            var top = new CouplingBrick(data, family, BrickType.Lonely, Positioning.Top);
            var bot = new CouplingBrick(data, family, BrickType.Lonely, Positioning.Bottom);

            if (sideProperty != null)
            {
                top.Demand(sideProperty.OnAttachedAtTop);
                top.Demand(sideProperty.OnOwningTowardsAttached);

                bot.Demand(sideProperty.OnAttachedAtBottom);
                bot.Demand(sideProperty.OnOwningAwayFromAttached);
            }

            return new[] { top, bot };
        }

        /// <summary>
        /// Get bricks for the position on the left or right relative to the attached profile.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="family"></param>
        /// <param name="sideProperty">Required side property that should be demanded by the bricks or null if not required</param>
        /// <returns></returns>
        public static ICollection<CouplingBrick> GetLonelyForSides(IBaseData data, IFamily family, ProfileSideProperty sideProperty = null)
        {
            var firstSide = new CouplingBrick(data, family, BrickType.Lonely, Positioning.FirstSide);
            var secondSide = new CouplingBrick(data, family, BrickType.Lonely, Positioning.SecondSide);

            if (sideProperty != null)
            {
                firstSide.Demand(sideProperty.OnAttachedAtFirstSide);
                firstSide.Demand(sideProperty.OnOwningAtFirstSide);

                secondSide.Demand(sideProperty.OnAttachedAtSecondSide);
                secondSide.Demand(sideProperty.OnOwningAtSecondSide);
            }

            return new[] { firstSide, secondSide };
        }

        /// <summary>
        /// Get bricks for all single coupling positions.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="family"></param>
        /// <param name="sideProperty">Required side property that should be demanded by the bricks or null if not required</param>
        /// <returns></returns>
        public static ICollection<CouplingBrick> GetFullLonely(IBaseData data, IFamily family, ProfileSideProperty sideProperty = null)
        {
            return GetLonelyForTopBottom(data, family, sideProperty).Concat(GetLonelyForSides(data, family, sideProperty)).ToArray();
        }

        /// <summary>
        /// Get bricks for the positioning above or below the attached profile and a pair option.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="family"></param>
        /// <param name="sideProperty">Required side property that should be demanded by the bricks or null if not required</param>
        /// <returns></returns>
        public static ICollection<CouplingBrick> GetLonelyAndPairForTopBottom(IBaseData data, IFamily family, ProfileSideProperty sideProperty = null)
        {
            var top = new CouplingBrick(data, family, BrickType.Lonely, Positioning.Top);
            var bot = new CouplingBrick(data, family, BrickType.Lonely, Positioning.Bottom);
            var pTop = new CouplingBrick(data, family, BrickType.Senior, Positioning.Top);
            var pBot = new CouplingBrick(data, family, BrickType.Junior, Positioning.Bottom);

            pTop.AddSuccessor(pBot);
            pTop.ProvidedStates.Add(CentralConnectorProperties.IsPair);

            if (sideProperty != null)
            {
                top.Demand(sideProperty.OnAttachedAtTop);
                top.Demand(sideProperty.OnOwningTowardsAttached);

                bot.Demand(sideProperty.OnAttachedAtBottom);
                bot.Demand(sideProperty.OnOwningAwayFromAttached);

                pTop.Demand(sideProperty.OnAttachedAtTop);
                pTop.Demand(sideProperty.OnOwningTowardsAttached);

                pBot.Demand(sideProperty.OnAttachedAtBottom);
                pBot.Demand(sideProperty.OnOwningAwayFromAttached);
            }

            return new[] { top, bot, pTop, pBot };
        }

        /// <summary>
        /// Get bricks for the position on the left or right relative to the attached profile and a pair option.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="family"></param>
        /// <param name="sideProperty">Required side property that should be demanded by the bricks or null if not required</param>
        /// <returns></returns>
        public static ICollection<CouplingBrick> GetLonelyAndPairForSides(IBaseData data, IFamily family, ProfileSideProperty sideProperty = null)
        {
            var firstSide = new CouplingBrick(data, family, BrickType.Lonely, Positioning.FirstSide);
            var secondSide = new CouplingBrick(data, family, BrickType.Lonely, Positioning.SecondSide);
            var pFirstSide = new CouplingBrick(data, family, BrickType.Senior, Positioning.FirstSide);
            var pSecondSide = new CouplingBrick(data, family, BrickType.Junior, Positioning.SecondSide);

            pFirstSide.AddSuccessor(pSecondSide);
            pFirstSide.ProvidedStates.Add(CentralConnectorProperties.IsPair);

            if (sideProperty != null)
            {
                firstSide.Demand(sideProperty.OnAttachedAtFirstSide);
                firstSide.Demand(sideProperty.OnOwningAtFirstSide);

                secondSide.Demand(sideProperty.OnAttachedAtSecondSide);
                secondSide.Demand(sideProperty.OnOwningAtSecondSide);

                pFirstSide.Demand(sideProperty.OnAttachedAtFirstSide);
                pFirstSide.Demand(sideProperty.OnOwningAtFirstSide);

                pSecondSide.Demand(sideProperty.OnAttachedAtSecondSide);
                pSecondSide.Demand(sideProperty.OnOwningAtSecondSide);
            }

            return new[] { firstSide, secondSide, pFirstSide, pSecondSide };
        }

        /// <summary>
        /// Get bricks for all single coupling positions and pair options.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="family"></param>
        /// <param name="sideProperty">Required side property that should be demanded by the bricks or null if not required</param>
        /// <returns></returns>
        public static ICollection<CouplingBrick> GetFullLonelyAndPair(IBaseData data, IFamily family, ProfileSideProperty sideProperty = null)
        {
            return GetLonelyAndPairForTopBottom(data, family, sideProperty).Concat(GetLonelyAndPairForSides(data, family, sideProperty)).ToArray();
        }
    }
}
