/*
 * A bracing brick for console connectors, always placed at CenterTop: it records the required sub
 * profile as a provided state, chains itself after that profile's start brick, and on build
 * replaces the fitting data's design parameters with BRAC and BETA datums.
 */
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Dravarix.Base.Catalog.Steelwork.Bracing
{
    /// <summary>
    /// Bracing Brick for Console connectors: Provides a SteelPackageProperties.RequiredAttachedProfile state and builds with the BRAC datum.
    /// </summary>
    public class BracingConsoleBrick : BracingSteelBrick
    {
        /// <summary>
        /// Create a BracingConsoleBrick.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="requiredSubProfile"></param>
        /// <param name="family"></param>
        /// <param name="config"></param>
        [PublicAPI]
        public BracingConsoleBrick(IBaseData data, IProfileData requiredSubProfile, IFamily family, IBracingConfig config) : base(data, family, Positioning.CenterTop, config)
        {
            ProvidedStates.Add(SteelPackageProperties.RequiredAttachedProfile.GetState(requiredSubProfile));
            // requiredSubProfile and its Profile are dereferenced here, so neither may be null.
            AddPredecessor(requiredSubProfile.Profile.StartBrick);

            // Replaces the Build delegate set by the BracingSteelBrick constructor, so this
            // brick's BETA is never sign-inverted.
            Build = BuildFunc;
        }

        private IAddinFittingData BuildFunc(ISteelBrickBuildContext context)
        {
            var data = SteelworkDataProvider.Instance.GetData(context, this);

            // BRAC is 1 when the connection side partly includes NormalBracing, else 0; BETA for
            // an angle of 60 is 30.
            var dataWithDatums = new Dictionary<string, double>
            {
                {"BRAC", context.PreData.Side.IsPartlyIn(ConnectionSide.NormalBracing) ? 1 : 0},
                {"BETA", 90 - context.PreData.Angle}
            };

            // Assigning discards any design parameters the provider already set, leaving just
            // these two datums.
            data.DesignParameter = dataWithDatums;
            return data;
        }
    }
}
