/*
 * Defines a lonely steelwork brick that registers itself on construction and installs BuildFunc as
 * its Build delegate. BuildFunc takes fitting data from the steelwork data provider and attaches
 * four named design parameters derived from the build context.
 */
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements.Helper;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class AdapterSteelBrick : BuildableSteelBrick
    {
        public AdapterSteelBrick (IBaseData data, IFamily family, Positioning positioning)
            : this (data, Identification.Identification.AddIdentifier(data, family, positioning.ToExtension()), positioning)
        { }
        readonly string IsBracing = "BRAC";
        readonly string BracingAngle = "BETA";
        readonly string IsCross = "CROS";
        readonly string Offset = "OFFS";

        public AdapterSteelBrick(IBaseData data, IIdentifier identifier, Positioning positioning)
            : base(data, identifier, BrickType.Lonely, positioning)
        {
            IdentificationRegistry.Register<AdapterSteelBrick> (data.Blueprint, this);

            Build = BuildFunc;
        }

        IAddinFittingData BuildFunc(ISteelBrickBuildContext context)
        {
            var addinFittingData = SteelworkDataProvider.Instance.GetData(context, this);

            // Both flags are 1 or 0. For example, a side partly in NormalBracing but not in Cross,
            // with Angle 30, gives the values 1, 60, 0 and the package's plate thickness.
            var designParams = new Dictionary<string, double>()
            {
                { IsBracing, context.PreData.Side.IsPartlyIn(ConnectionSide.NormalBracing) ? 1 : 0 },
                { BracingAngle, 90 - context.PreData.Angle },
                { IsCross, context.PreData.Side.IsPartlyIn(ConnectionSide.Cross) ? 1 : 0},
                { Offset, context.PackageData.PlateThickness }
            };
            // A new dictionary is assigned, so after this line the returned fitting data carries
            // exactly these four entries, whatever DesignParameter held before.
            addinFittingData.DesignParameter = designParams;
            return addinFittingData;
        }
    }
}
