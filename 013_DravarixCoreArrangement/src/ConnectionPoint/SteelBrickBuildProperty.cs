/*
 * Collects the inputs for building steel bricks at a connection point. SteelBrickBuildContext
 * bundles pre-selection data, post-selection data and one package's derived data, plus a settable
 * supplier for the next fitting. SteelPackageData folds the provided states of every brick in a
 * SteelPackage into single numbers (cutback, feeds, gap, plate thicknesses). It also picks a cut
 * plane direction and records how far the package extends along each attached direction.
 * ConnectionCircumstances turns pre-selection data into a StateSet describing the attached
 * profile, the angle, the connection side and the attached/owning relationship.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.ConnectionPoint
{
    public class SteelBrickBuildContext : ISteelBrickBuildContext
    {
        public ISteelPreSelectionData PreData { get; }
        public ISteelPostSelectionData PostData { get; }
        public ISteelPackageData PackageData { get; }
        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns it; invoking
        /// it must come after that assignment.
        /// </summary>
        public Func<IFittingLike> GetNextFitting { get; set; }

        public SteelBrickBuildContext(ISteelPreSelectionData preData,
            ISteelPostSelectionData postData, ISteelPackageData packageData)
        {
            PreData = preData;
            PostData = postData;
            PackageData = packageData;
        }
    }

    public class SteelPackageData : ISteelPackageData
    {
        public string PackageName { get; }
        public double Cutback { get; }
        public bool CutplaneIsPlaneOnOwning { get; }
        public IDirection Cutplane { get; }
        public double PlateThickness { get; }
        public double AdapterPlateThickness { get; }
        public IRangeRequirement RequiredAngleOrNull { get; }
        public double PreBracingFeed { get; }
        public double PostBracingFeed { get; }
        public IPosition PositionOnOwning { get; }
        public double CrossPackageGap { get; }
        public IProfileData RequiredAttachedProfileData { get; }
        public IProfileData RequiredOwningProfileData { get; }
        public IDictionary<IDirection, double> Extends { get; }

        /// <summary>
        /// Matches directions with IsAlmostSame at tolerance 0.5 rather than by dictionary key
        /// equality, so a direction that is close to a stored key but not that key still finds its
        /// value. The first match in enumeration order wins, and 0 comes back when nothing matches.
        /// </summary>
        public double GetExtendTowards(IDirection direction)
        {
            foreach (var extend in Extends)
                if (direction.IsAlmostSame(extend.Key, 0.5)) return extend.Value;
            return 0;
        }

        public SteelPackageData(SteelPackage package,
            ISteelPreSelectionData preData, ISteelPostSelectionData postData)
        {
            PackageName = package.Id.ToString();
            // Materialised once, as one StateSet per brick in brick order, and reused by every
            // aggregate below.
            IList<StateSet> states = package.Bricks.Select(b => b.ProvidedStates).ToList();
            // Contributions from all bricks are added together: two bricks providing cutbacks of
            // 10 and 5 give 15.
            Cutback = states
                .Sum(h => h.GetStateOf(SteelPackageProperties.Cutback));
            // A single brick carrying the flag is enough to switch the cut plane to the owning
            // plane normal.
            CutplaneIsPlaneOnOwning = states
                .Any(h => h.Contains(SteelPackageProperties.OwningPLineCutplane));
            if (CutplaneIsPlaneOnOwning)
            {
                Cutplane = preData.OwningPlaneNormal;
            }
            else
            {
                // Attached Z is used as is on adapter-attached sides and reversed on every other
                // side.
                Cutplane = preData.Side.IsPartlyIn(ConnectionSide.AdapterAttachedSides)
                    ? preData.AttachedOrientation.Z
                    : preData.AttachedOrientation.Z.Opposite();
            }
            // Unlike the summed values, this takes one brick's value (the first one that provides
            // it), or 0 when no brick does.
            PlateThickness = states
                .GetFirstValueOrZero(GapProperties.PlateThickness);
            AdapterPlateThickness = states
                .GetFirstValueOrZero(GapProperties.AdapterPlateThickness);
            // Takes the first bracing angle soft requirement across the bricks in brick order;
            // stays null when no brick has one.
            RequiredAngleOrNull = package.Bricks
                .SelectMany(b => b.SoftRequirements.GetRequirementsOf(EndConnectorProperties.BracingAngle))
                .FirstOrDefault();
            // Read from the post-selection states, not from the bricks, whereas the post-bracing
            // feed below is summed over the bricks.
            PreBracingFeed = postData.States
                .GetStateOf(BracingProperties.PreBracingFeed);
            PostBracingFeed = states
                .Sum(s => s.GetStateOf(EndConnectorProperties.PostBracingFeed));
            PositionOnOwning = postData.TouchPositionOnOwning;
            CrossPackageGap = states
                .Sum(s => s.GetStateOf(CrossProperties.PackageGap));
            RequiredAttachedProfileData = package.GetRequiredAttachedSubProfileOrNull();
            RequiredOwningProfileData = package.GetRequiredOwningSubProfileOrNull();

            // One entry per attached direction, computed by ExtendCalculator; GetExtendTowards
            // reads these entries later.
            Extends = new Dictionary<IDirection, double>();
            foreach (var direction in preData.AttachedDirections.Values)
                Extends[direction] = ExtendCalculator.GetExtendTowards(direction, preData, postData, package);

            // On piping sides the entries for attached Z and its opposite are replaced: they are
            // reset to 0 and then rebuilt from the bricks.
            if (preData.Side.IsPartlyIn(ConnectionSide.PipingSides))
            {
                var direction = preData.AttachedOrientation.Z;
                var opposite = direction.Opposite();
                Extends[direction] = 0;
                Extends[opposite] = 0;
                foreach (var brick in package.Bricks)
                {
                    // When the brick does not contain IsInverted, through reads ExtendThrough and
                    // against reads ExtendAgainst; a brick that contains IsInverted swaps the two
                    // readings.
                    var invert = !brick.ProvidedStates.Contains(CrossProperties.IsInverted);
                    var through = brick.ProvidedStates.GetStateOf(
                        invert ? SteelworkProperties.ExtendThrough : SteelworkProperties.ExtendAgainst);
                    var against = brick.ProvidedStates.GetStateOf(
                         invert ? SteelworkProperties.ExtendAgainst : SteelworkProperties.ExtendThrough);
                    // Half the owning width is added only to values above zero. With through 20,
                    // against 0 and width 100, through becomes 70 and against stays 0.
                    if (brick.ProvidedStates.Contains(CrossProperties.ExtendsToOwningWidth))
                    {
                        if (through > 0) through += 0.5 * postData.States.GetStateOf(OwningProperties.Width);
                        if (against > 0) against += 0.5 * postData.States.GetStateOf(OwningProperties.Width);
                    }
                    // Keeps the largest value across bricks for each direction. Because both
                    // entries start at 0, the result is never negative: bricks giving 30 and 70
                    // leave 70.
                    Extends[direction] = Math.Max(through, Extends[direction]);
                    Extends[opposite] = Math.Max(against, Extends[opposite]);
                }
            }
        }
    }

    /// <summary>
    /// Its state set stays empty when the attached main profile is not an AddinProfile; otherwise
    /// states are added in a fixed order.
    /// </summary>
    internal class ConnectionCircumstances
    {
        internal StateSet States { get; } = new StateSet(null);

        public ConnectionCircumstances(ISteelPreSelectionData dat)
        {
            var profile = dat.AttachedMainProfile as AddinProfile;
            // Returning here skips every Add below, so States stays empty.
            if (profile == null) return;

            States.Add(new IState[] { profile.AsAttached.Present });
            States.Add(new IState[] { EndConnectorProperties.BracingAngle.GetState(dat.Angle) });
            States.Add(new[] { SteelStates.GetStatesForAttached(dat) });

            if (dat.Side.IsPartlyIn(ConnectionSide.UnconnectedSides))
                States.Add(new IPresentProperty[] { SteelConnectionProperties.Unconnected });

            // The else-if chain adds at most one of Start, End and Passing. The first matching
            // test in that order wins.
            if (dat.Side.IsPartlyIn(ConnectionSide.AdapterAttachedSides))
                States.Add(new IPresentProperty[] { SteelConnectionProperties.Start });
            else if (dat.Side.IsPartlyIn(ConnectionSide.AdapterOwningSides))
                States.Add(new IPresentProperty[] { SteelConnectionProperties.End });
            else if (dat.Side.IsPartlyIn(ConnectionSide.PipingSides))
                States.Add(new IPresentProperty[] { SteelConnectionProperties.Passing });

            // Regular, bracing, cross and parallel are tried in that order. The first match adds
            // its marker, its relationship states and the owning states, then stops. A side
            // matching none of them gets none of these.
            if (dat.Side.IsPartlyIn(ConnectionSide.RegularSides))
            {
                States.Add(new IPresentProperty[] { SteelConnectionProperties.Regular });
                States.Add(new[] { SteelStates.GetStatesForRegularAttachedOwningRelationship(dat) });
                States.Add(new[] { SteelStates.GetStatesForOwning(dat, null) });
                return;
            }
            if (dat.Side.IsPartlyIn(ConnectionSide.BracingSides))
            {
                States.Add(new IPresentProperty[] { SteelConnectionProperties.Bracing });
                States.Add(new[] { SteelStates.GetStatesForBracingAttachedOwningRelationship(dat) });
                States.Add(new[] { SteelStates.GetStatesForOwning(dat, null) });
                return;
            }
            if (dat.Side.IsPartlyIn(ConnectionSide.Cross))
            {
                States.Add(new IPresentProperty[] { SteelConnectionProperties.Cross });
                States.Add(new[] { SteelStates.GetStatesForCrossAttachedOwningRelationship(dat) });
                States.Add(new[] { SteelStates.GetStatesForOwning(dat, null) });
                return;
            }
            if (dat.Side.IsPartlyIn(ConnectionSide.Parallel))
            {
                States.Add(new IPresentProperty[] { SteelConnectionProperties.Parallel });
                States.Add(new[] { SteelStates.GetStatesForParallelAttachedOwningRelationship(dat) });
                States.Add(new[] { SteelStates.GetStatesForOwning(dat, null) });
            }
        }
    }
}
