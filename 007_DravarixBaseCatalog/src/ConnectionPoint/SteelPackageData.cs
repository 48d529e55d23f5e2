/*
 * Holds the joint, cutplane and end connector values for one package, all computed once in the
 * constructor and exposed through read-only properties. Each value comes from the provided states
 * of the package's bricks, combined with the pre-selection and post-selection data. Cutback, gap
 * and post-bracing feed are summed over the bricks, and the plate thicknesses take a single value
 * each. Extends are computed per attached direction by ExtendCalculator, then overridden along the
 * attached Z axis for Passing sides. GetExtendTowards looks an extend up by approximate direction
 * match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Data;

namespace Dravarix.Base.Catalog.ConnectionPoint
{

    /// <summary>
    ///  A simple class as bundle for information regarding the Joint, Cutplane or End Connector calculation
    /// </summary>
    public class SteelPackageData : ISteelPackageData
    {

        public SteelPackageData(IPackage package, ISteelPreSelectionData preData, ISteelPostSelectionData postData)
        {
            PackageName = package.Id.ToString();

            // The state list is built once here and reused by each of the aggregations below.
            var backs = package.Bricks
                .Select(b => b.ProvidedStates)
                .ToList();

            // Bricks without a cutback state add 0, so cutbacks of 5 and 3 give 8.
            Cutback = backs.Select(h => h.GetStateOf(SteelPackageProperties.Cutback, 0)
                ).Sum();

            // If any single brick carries the owning cutplane flag, the owning plane normal is
            // used regardless of side.
            CutplaneIsPlaneOnOwning = backs.Any(h => h.Contains(SteelPackageProperties.OwningPLineCutplane));
            if (CutplaneIsPlaneOnOwning)
            {
                Cutplane = preData.OwningPlaneNormal; // the cutplane of the owning is parallel to the owning plate normal (OwningProperties.PlaneNormal)
            }
            else
            {
                // Otherwise the cutplane is the attached Z axis on Start sides and its opposite on
                // every other side.
                Cutplane = preData.Side.IsPartlyIn(ConnectionSide.Start)
                    ? preData.AttachedOrientation.Z
                    : preData.AttachedOrientation.Z.Opposite();
            }

            PlateThickness = backs.GetFirstValueOrZero(GapProperties.PlateThickness);
            SubAdapterPlateThickness = backs.GetFirstValueOrZero(GapProperties.SubAdapterPlateThickness);
            AdapterPlateThickness = backs.GetFirstValueOrZero(GapProperties.AdapterPlateThickness);

            // Takes the first bracing angle soft requirement found across all bricks, or null when
            // no brick has one.
            RequiredAngleOrNull = package.Bricks
                .SelectMany(b => b.SoftRequirements.GetRequirementsOf(EndConnectorProperties.BracingAngle))
                .FirstOrDefault();

            PreBracingFeed = postData.States.GetStateOf(BracingProperties.PreBracingFeed, 0);
            BracingHingeHeight = postData.States.GetStateOf(BracingProperties.VerticalHingeDistance, 0);
            // Sums the post-bracing feeds and adds the adapter plate thickness only for Passing or
            // Bracing sides. For example, feeds of 10 and 5 with a 12 adapter plate on a Bracing
            // side give 27.
            PostBracingFeed = (backs
                .Sum(s => s.GetStateOf(EndConnectorProperties.PostBracingFeed, 0))
                + (preData.Side.IsPartlyIn(ConnectionSide.Passing, ConnectionSide.Bracing)
                    ? AdapterPlateThickness
                    : 0)
                );

            PositionOnOwning = postData.TouchPositionOnOwning;

            CrossPackageGap = backs.Sum(s => s.GetStateOf(CrossProperties.PackageGap, 0));
            RequiredAttachedProfileData = package.GetRequiredAttachedSubProfileOrNull();
            RequiredOwningProfileData = package.GetRequiredOwningSubProfileOrNull();

            // Only the attached directions get an entry here, and any direction not present in
            // this dictionary reads as 0 through GetExtendTowards.
            Extends = new Dictionary<IDirection, double>();
            foreach (var direction in preData.AttachedDirections.Values)
            {
                Extends[direction] = ExtendCalculator.GetExtendTowards(direction, preData, postData, package);
            }

            // For Passing sides, the computed extends along attached Z and its opposite are
            // discarded. They are rebuilt from 0 as the largest per-brick extend toward each end.
            if (preData.Side.IsPartlyIn(ConnectionSide.Passing))
            {
                var attachedZ = preData.AttachedOrientation.Z;
                var attachedZOpposite = attachedZ.Opposite();
                Extends[attachedZ] = 0;
                Extends[attachedZOpposite] = 0;

                foreach (var brick in package.Bricks)
                {
                    // The variable named inverted is true when the brick lacks IsInverted. In that
                    // case this end reads ExtendThrough and the other end reads ExtendAgainst; a
                    // brick with IsInverted swaps them.
                    var inverted = !brick.ProvidedStates.Contains(CrossProperties.IsInverted);
                    var extendThisEnd = brick.ProvidedStates.GetStateOf(inverted ? SteelworkProperties.ExtendThrough : SteelworkProperties.ExtendAgainst, double.NaN);
                    var extendOtherEnd = brick.ProvidedStates.GetStateOf(inverted ? SteelworkProperties.ExtendAgainst : SteelworkProperties.ExtendThrough, double.NaN);

                    // NaN marks an absent value, so only extends that are present get half the
                    // owning width added. For example, ExtendThrough 20 with owning width 100
                    // becomes 70, while a missing ExtendAgainst stays missing.
                    if (brick.ProvidedStates.Contains(CrossProperties.ExtendsToOwningWidth))
                    {
                        if (!double.IsNaN(extendThisEnd))
                        {
                            extendThisEnd += 0.5 * postData.States.GetStateOf(OwningProperties.Width, 0);
                        }
                        if (!double.IsNaN(extendOtherEnd))
                        {
                            extendOtherEnd += 0.5 * postData.States.GetStateOf(OwningProperties.Width, 0);
                        }
                    }

                    // Missing ends become 0. Because both entries start at 0, they then cannot
                    // lower the maximum below.
                    if (double.IsNaN(extendThisEnd))
                    {
                        extendThisEnd = 0;
                    }
                    if (double.IsNaN(extendOtherEnd))
                    {
                        extendOtherEnd = 0;
                    }

                    Extends[attachedZ] = Math.Max(extendThisEnd, Extends[attachedZ]);
                    Extends[attachedZOpposite] = Math.Max(extendOtherEnd, Extends[attachedZOpposite]);
                }
            }
        }

        public string PackageName { get; }
        public double Cutback { get; }
        public bool CutplaneIsPlaneOnOwning { get; }
        public IDirection Cutplane { get; }
        public double PlateThickness { get; }
        public double SubAdapterPlateThickness { get; }
        public double AdapterPlateThickness { get; }

        public IRangeRequirement RequiredAngleOrNull { get; }
        public double PreBracingFeed { get; }
        public double BracingHingeHeight { get; }
        public double PostBracingFeed { get; }

        public IPosition PositionOnOwning { get; }
        public double CrossPackageGap { get; }
        public IProfileData RequiredAttachedProfileData { get; }
        public IProfileData RequiredOwningProfileData { get; }
        public IDictionary<IDirection, double> Extends { get; }
        /// <summary>
        /// Scans the entries in enumeration order and returns the value of the first key that
        /// IsAlmostSame accepts with tolerance 0.5. It returns 0 when no key matches, so a caller
        /// does not need to pass the exact key instance.
        /// </summary>
        public double GetExtendTowards(IDirection direction)
        {
            foreach (var pair in this.Extends)
            {
                if (direction.IsAlmostSame(pair.Key, 0.5))
                {
                    return pair.Value;
                }
            }
            return 0;
        }
    }
}
