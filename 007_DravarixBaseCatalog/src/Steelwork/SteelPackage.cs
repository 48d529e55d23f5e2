/*
 * Defines the steel package type and extension queries over its bricks. SteelPackage adds static
 * row tests and a shared factory. The extensions scan a package's bricks in order for required
 * attached or owning profiles, or for the multi-requirement marker.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class SteelPackage : AbstractPackage
    {
        /// <summary>
        /// Both constructors are protected, so code outside derived types creates packages through
        /// Factory.
        /// </summary>
        protected SteelPackage(IBrick centralBrick = null) : base(centralBrick) { }
        protected SteelPackage(IEnumerable<IBrick> bricks) : base(bricks) { }
        /// <summary>
        /// A package counts as special only by its runtime type, not by its bricks.
        /// </summary>
        public static bool IsSpecialRow(IPackage chain) => chain is UnidentifiedSteelPackage || chain is UnavailableSteelPackage;
        /// <summary>
        /// A package counts as an empty row when any of its bricks is NoCapBrick.Default.
        /// </summary>
        public static bool IsEmptyRow(IPackage chain) => chain.Bricks.Contains(NoCapBrick.Default);
        public static SimplePackageFactory Factory = new SimplePackageFactory(b => new SteelPackage(b));
    }

    public static class SteelPackageExtensions
    {
        public static Profiles.IProfileData GetRequiredAttachedSubProfileOrNull(this IPackage package)
        {
            // The query is lazy; FirstOrDefault stops at the first brick with a non-null profile
            // and returns null when no brick provides one or the package has no bricks.
            var profiles = from b in package.Bricks
                           select b.ProvidedStates.GetStateOf(SteelPackageProperties.RequiredAttachedProfile, (Profiles.IProfileData)null);
            return profiles.FirstOrDefault(p => p != null);
        }

        /// <summary>
        /// Checks whether one of the attached sub profiles of this package is marked to allow a further sub profile of the same type.
        /// </summary>
        /// <param name="package">This object.</param>
        /// <returns>True, if the marking is present.</returns>
        public static bool AllowsMultiRequirement(this IPackage package)
        {
            return package.Bricks.Any(b => b.ProvidedStates.Contains(SteelPackageProperties.AllowMultiProfileRequirement));
        }

        public static Profiles.IProfileData GetRequiredOwningSubProfileOrNull(this IPackage package)
        {
            // Works like the attached lookup but reads the owning key, so the two requirements are
            // resolved independently.
            var profiles = from b in package.Bricks
                           select b.ProvidedStates.GetStateOf(SteelPackageProperties.RequiredOwningProfile, (Profiles.IProfileData)null);
            return profiles.FirstOrDefault(p => p != null);
        }
    }
}
