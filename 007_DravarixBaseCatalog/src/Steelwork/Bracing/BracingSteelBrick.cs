/*
 * A lonely central steel brick for bracing connections: it demands the Bracing property and keeps
 * its config, and on build derives the BETA datum from the connection angle, flipping the sign by
 * positioning and connection side, then asks the steelwork data provider for the fitting data with
 * that datum.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;
using JetBrains.Annotations;

namespace Dravarix.Base.Catalog.Steelwork.Bracing
{
    /// <summary>
    /// Central connector brick for a required bracing profiles.
    /// </summary>
    public class BracingSteelBrick : CentralBuildableSteelBrick
    {
        [PublicAPI]
        public BracingSteelBrick(IBaseData data, IFamily family, Positioning positioning, IBracingConfig bracingConfig) : base(data, family, BrickType.Lonely, positioning, positioning.ToExtension())
        {
            BracingConfig = bracingConfig;
            Demand(SteelConnectionProperties.Bracing);

            // Subclasses can reassign Build after this base constructor has run.
            Build = BuildFunc;
        }

        /// <summary>
        /// Config for the bracing connection with this brick.
        /// </summary>
        [PublicAPI]
        public IBracingConfig BracingConfig { get; }

        protected virtual IAddinFittingData BuildFunc(ISteelBrickBuildContext context)
        {
            // Create the BETA datum by inverting the angle in some situations.
            var angleFactor = 1;
            // && binds tighter than ||, so bottom positionings invert at Start or End, second-side
            // ones only at End and first-side ones only at Start.
            if (Positioning.IsPartlyIn(Positioning.Bottom, Positioning.CenterBottom, Positioning.SecondSide, Positioning.CenterSecondSide) && context.PreData.Side.IsPartlyIn(ConnectionSide.End) ||
                Positioning.IsPartlyIn(Positioning.Bottom, Positioning.CenterBottom, Positioning.FirstSide, Positioning.CenterFirstSide) && context.PreData.Side.IsPartlyIn(ConnectionSide.Start))
            {
                angleFactor = -1;
            }

            // Example: a Bottom brick on an End side with an angle of 60 gives BETA -30.
            var datums = new Dictionary<string, double>
            {
                {"BETA", angleFactor * (90 - context.PreData.Angle)}
            };

            return SteelworkDataProvider.Instance.GetData(context, this, datums);
        }
    }
}
