/*
 * Builds the final connection data for an attached addin once a build package has been chosen. It
 * starts from the states provided by the package's bricks, adds the states of
 * ConnectionCircumstances built from the pre-selection data, and then adds half of the attached
 * depth as a bracing state. From these states and the side it picks the owning pline where the
 * addin ends, and reads its touch position from the pre-selection data. The small part and cut
 * setting are taken straight from the build package.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Profiles;
using Provided = Dravarix.Base.Catalog.Steelwork.SteelPackageProperties;
using Proper = Dravarix.Base.Catalog.Steelwork.BracingProperties;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Core.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Utils;
using Dravarix.Core.Data;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Core.Arrangement;

namespace Dravarix.Core.Arrangement.ConnectionPoint
{
    /// <summary>
    /// data for connection of <see cref="Attached"/>.
    /// </summary>
    public class SteelPostSelectionData : ISteelPostSelectionData
    {
        private IAddinSectionElement Attached { get; }

        public Dravarix.Base.Catalog.Elements.Helper.ConnectionSide Side { get; }
        public IPLineIdentifier PLineOnOwning { get; }
        public IPosition TouchPositionOnOwning { get; }
        public Dravarix.Base.Catalog.Steelwork.SmallParts.SmallPartSetting EndSmallPart { get; }
        public Dravarix.Base.Catalog.Girder.CutSetting CutSetting { get; }
        public Dravarix.Base.Catalog.Configuration.StateSet States { get; }

        public SteelPostSelectionData(IAddinSectionElement attached, IOwning owning,
            ISteelPreSelectionData dat, Dravarix.Base.Catalog.ConnectionPoint.SteelBuildPackage buildPackage)
        {
            Attached = attached;
            this.Side = owning.Side;

            // With a null attached addin only Side is set, and States, the pline, the touch
            // position and the package settings keep their defaults.
            if (attached is null)
            {
                return;
            }

            IEnumerable<Dravarix.Base.Catalog.Configuration.StateSet> providedCollectors =
                buildPackage.Package.Bricks
                .Select(b => b.ProvidedStates);
            this.States = new Dravarix.Base.Catalog.Configuration.StateSet(providedCollectors);

            ConnectionCircumstances circum = new ConnectionCircumstances(dat);
            this.States.Add(circum.States);

            // The depth defaults to 0 when no state is present, so a depth of 300 gives a
            // HalfAttachedDepth of 150 and a missing depth gives 0.
            double height = 0.5 * this.States.GetStateOf(AttachedProperties.Depth, 0D);
            Dravarix.Base.Catalog.Configuration.IState halfAttachedDepthState = Proper.HalfAttachedDepth.GetState(height);
            this.States.Add(halfAttachedDepthState);

            // Coupling always ends on Center. Otherwise EndOnOuterPosline selects the outer pline
            // of dat.MainOwningSide, and its absence selects the inner one. An owning without a
            // profile falls back to WallPLine in both cases.
            if (this.Side.IsPartlyIn(ConnectionSide.Coupling))
            {
                this.PLineOnOwning = Dravarix.Core.Data.AvevaPLineResolver.Instance.GetPLineIdentifier(Dravarix.Core.Data.AvevaPLine.Center);
            }
            else if (this.States.Contains(Provided.EndOnOuterPosline))
            {
                this.PLineOnOwning = owning.ProfileOrNull?.PLines.GetOuter(dat.MainOwningSide) ?? OwningFactory.WallPLine;
            }
            else
            {
                this.PLineOnOwning = owning.ProfileOrNull?.PLines.GetInner(dat.MainOwningSide) ?? OwningFactory.WallPLine;
            }
            // The chosen pline must be a key in dat.TouchPositionsOnOwning, or this lookup fails.
            this.TouchPositionOnOwning = dat.TouchPositionsOnOwning[this.PLineOnOwning];

            this.EndSmallPart = buildPackage.SmallPart;
            this.CutSetting = buildPackage.CutSetting;
        }
    }
}
