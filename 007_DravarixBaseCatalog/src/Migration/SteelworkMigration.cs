/*
 * Supports migration of steelwork. One helper collects the description entries of a joint plus
 * those of fittings on the attached section that sit at the joint. The other picks a likely cut
 * setting by comparing a section's neutral axis length with its cut length, both passed to
 * CutProvider.
 */
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Listing.Description;
using System;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Migration
{
    public static class SteelworkMigration
    {
        public static IList<IDescription> GetFittingDescriptions(IAddinJointElement joint, IAddinSectionElement attached,
                                                                 IDescriptionConfig? config = null)
        {
            // Without a config, English with original item numbers and installation weight is
            // used.
            config ??= new DescriptionConfig(DravarixLanguage.English, ItemNumberMode.Original, WeightMode.Installation);

            var ret = new List<IDescription>();

            // A null joint or attached section gives an empty list rather than an exception.
            if (joint is null || attached is null)
            {
                return ret;
            }

            var jointPosition = joint.Position;

            // The joint's own detailed descriptions come first, followed by the matching fittings
            // in GetAllFittings order.
            ret.AddRange(CatalogConfiguration.DescriptionProvider.GetDescription(joint, config).DetailedDescriptions);

            foreach (var fitting in attached.GetAllFittings())
            {
                // Squared distance below 1 means the distance is below 1 as well, so only fittings
                // within one unit of the joint position count.
                if (Math.Abs(fitting.Position.DistanceSquared(jointPosition)) < 1)
                {
                    ret.AddRange(CatalogConfiguration.DescriptionProvider.GetDescription(fitting, config).DetailedDescriptions);
                }
            }

            return ret;
        }

        public static CutSetting InitializeCutmode(IAddinSectionElement section)
        {
            // Neutral length is the straight distance between the neutral start and end points.
            var neutralLength = section.GetNeutralStart().Distance(section.GetNeutralEnd());
            var realLength = section.GetCutLength();

            var precut = CutProvider.GetLikelyCutSetting(neutralLength, realLength);

            return precut;
        }
    }
}
