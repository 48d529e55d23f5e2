/*
 * Builds candidate steel packages from start bricks and chooses among them. The constructor
 * combines the bricks once and keeps valid packages whose data ids are allowed. ChooseDefault then
 * picks a package by connection side, and ChooseSimilarOrNull reuses or mirrors a master package.
 * Virtual hooks let derived selectors change filtering and each side's default.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Catalog.Steelwork.Coupling;
using Dravarix.Base.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class SteelPackageSelector : ISteelPackageSelector
    {
        public SteelPackageSelector(IList<IBrick> startBricks, SimplePackageFactory factory = null)
        {
            // A null factory falls back to SteelPackage.Factory. IsAllowed is virtual and runs
            // here during base construction, so an override runs before a derived constructor
            // body.
            var packages = BrickCombiner.GetFor(startBricks, factory ?? SteelPackage.Factory).ToArray();
            SteelPackages = packages.Where(p => p.IsValid && IsAllowed(p)).ToArray();
        }

        public IPackage[] SteelPackages { get; }

        /// <summary>
        /// A package is rejected as soon as one data brick's DravarixId is not allowed; packages
        /// without data bricks pass.
        /// </summary>
        protected virtual bool IsAllowed(IPackage package)
        {
            foreach (var brick in package.Bricks.OfType<IDataBrick>())
            {
                if (!BaseDataSetting.IsDravarixIdAllowed(brick.Data.DravarixId, true))
                {
                    return false;
                }
            }
            return true;
        }

        public virtual IPackage ChooseDefault(IPackage[] packages, ISteelPreSelectionData data)
        {
            // The fallback is the first package, or UnavailableSteelPackage.Instance when the
            // array is null or empty, in which case it is returned at once.
            var @default = packages?.FirstOrDefault() ?? UnavailableSteelPackage.Instance;
            if (packages == null || packages.Length == 0)
            {
                return @default;
            }

            // Sides are tested in the order Cap, Regular, Cross, Bracing and the first overlap
            // decides; a Cross side uses the passing default. A null from a hook falls back to the
            // first package.
            if (data.Side.IsPartlyIn(ConnectionSide.Cap))
            {
                return GetDefaultCapConnection(packages) ?? @default;
            }
            if (data.Side.IsPartlyIn(ConnectionSide.Regular))
            {
                return GetDefaultRegularConnection(packages) ?? @default;
            }
            if (data.Side.IsPartlyIn(ConnectionSide.Cross))
            {
                return GetDefaultPassingConnection(packages) ?? @default;
            }
            if (data.Side.IsPartlyIn(ConnectionSide.Bracing))
            {
                return GetDefaultBracingConnection(packages) ?? @default;
            }
            return @default;
        }

        protected virtual IPackage GetDefaultCapConnection(IPackage[] packages)
        {
            return GetFirstPackageOrNull(packages, b => b is CapBrick);
        }

        protected virtual IPackage GetDefaultRegularConnection(IPackage[] packages)
        {
            return GetFirstPackageOrNull(packages, b => b is Steelwork.Regular.AngleBrick && b.ProvidedStates.Contains(CentralConnectorProperties.IsPair));
        }

        protected virtual IPackage GetDefaultPassingConnection(IPackage[] packages)
        {
            return GetFirstPackageOrNull(packages, b => b is Passing.ClampBrick && b.ProvidedStates.Contains(CentralConnectorProperties.IsPair));
        }

        protected virtual IPackage GetDefaultBracingConnection(IPackage[] packages)
        {
            // ChooseDefault never calls this with an empty array, so there it always yields the
            // first package.
            return packages.FirstOrDefault();
        }


        /// <summary>
        /// Returns null for a null master, the master itself while it is still available, and
        /// otherwise the first package with the same Id, then the same Family.
        /// </summary>
        public virtual IPackage ChooseSimilarOrNull(IPackage[] availablePackages, ISteelPreSelectionData data, IPackage master)
        {
            if (master == null)
            {
                return null;
            }

            if (availablePackages.Contains(master))
            {
                return master;
            }

            // Cap sides match only on whether the master has a CapBrick or a NoCapBrick, with no
            // Id or Family fallback; a master with neither gives null.
            if (data.Side.IsPartlyIn(ConnectionSide.Cap))
            {
                if (master.Bricks.Any(b => b is CapBrick))
                {
                    return availablePackages.FirstOrDefault(r => r.Bricks.Any(b => b is CapBrick));
                }
                if (master.Bricks.Any(b => b is NoCapBrick))
                {
                    return availablePackages.FirstOrDefault(r => r.Bricks.Any(b => b is NoCapBrick));
                }
                return null;
            }

            var matchSteelPackageId = availablePackages.FirstOrDefault(p => p.Id.Equals(master.Id));
            if (matchSteelPackageId != null)
            {
                return matchSteelPackageId;
            }

            var matchSteelPackageFamily = availablePackages.FirstOrDefault(p => p.Family.Equals(master.Family));
            if (matchSteelPackageFamily != null)
            {
                return matchSteelPackageFamily;
            }

            return null;
        }

        protected IPackage GetFirstPackageOrNull(ICollection<IPackage> availablePackages, Func<IBrick, bool> brickCondition)
        {
            return availablePackages.FirstOrDefault(r => r.Bricks.Any(brickCondition));
        }

        /// <summary>
        /// Tries families in order and stops at the first one with any package in its
        /// Family.Families. Dropping adapter packages, then keeping no-clamp or pair-clamp
        /// packages, each apply only when something is left. With families A, B, where A has none
        /// and B has P1 with an adapter and P2 without, matches is [P2]. On false, matches is
        /// empty.
        /// </summary>
        protected bool TryGetPackagesWithFamilyDravarixId(ICollection<IPackage> availablePackages, out ICollection<IPackage> matches, params IFamily[] families)
        {
            matches = new List<IPackage>();
            foreach (var family in families)
            {
                matches = availablePackages.Where(p => p.Family.Families.Contains(family)).ToList();
                var matchesWithoutAdapter = matches.Where(p => !p.Bricks.Any(a => a is AdapterSteelBrick || a is FlexibleAdapterSteelBrick)).ToList();
                if (matchesWithoutAdapter.Any())
                {
                    matches = matchesWithoutAdapter;
                }
                var filteredMatches = matches.Where(p => IsNoClampOrPairClampPackage(p)).ToList();
                if (filteredMatches.Any())
                {
                    matches = filteredMatches;
                }

                if (matches.Any())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// False only when the package has a ClampBrick yet none provides IsPair; packages with no
        /// clamp pass.
        /// </summary>
        protected bool IsNoClampOrPairClampPackage(IPackage package)
        {
            var bricks = package.Bricks;
            if (!bricks.Any(b => b is Passing.ClampBrick && b.ProvidedStates.Contains(CentralConnectorProperties.IsPair)))
            {
                return bricks.All(b => !(b is Passing.ClampBrick));
            }
            return true;
        }
    }
}
