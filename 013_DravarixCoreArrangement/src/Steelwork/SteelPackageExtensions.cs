/*
 * Finds the subprofile a package requires on its attached or owning side by reading each brick's
 * provided states in brick order. The first non-null state wins and later bricks are not
 * consulted. Null comes back when no brick provides one or the package has no bricks.
 */
using System.Linq;
using Dravarix.Core.Arrangement.Catalog.Profile;
using Dravarix.Core.Arrangement.Combinatorics;

namespace Dravarix.Core.Arrangement.Steelwork
{
    public static class SteelPackageExtensions
    {
        public static ISubProfile GetRequiredAttachedSubProfileOrNull(this SteelPackage package)
        {
            return package.Bricks
                .Select(b => b.ProvidedStates
                    .GetStateOf(SteelPackageProperties.RequiredAttachedSubprofile, (ISubProfile) null))
                .FirstOrDefault(p => p != null);
        }

        public static ISubProfile GetRequiredOwningSubProfileOrNull(this SteelPackage package)
        {
            return package.Bricks
                .Select(b => b.ProvidedStates
                    .GetStateOf(SteelPackageProperties.RequiredOwningSubprofile, (ISubProfile)null))
                .FirstOrDefault(p => p != null);
        }
    }
}
