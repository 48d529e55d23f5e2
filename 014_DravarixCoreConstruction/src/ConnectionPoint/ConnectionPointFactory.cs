using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Core.Construction.ConnectionPoint
{
    /// <summary>
    /// Creates the <see cref="IConnectionPoint"/> of a joint: its attached section, its owning and the catalogue's steel packages.
    /// </summary>
    public static class ConnectionPointFactory
    {
        /// <summary>
        /// Gets the connection point of the <paramref name="joint"/>, or <see langword="null"/> if the joint or its attached
        /// section is not usable or the section's profile is not in the catalogue.
        /// </summary>
        public static IConnectionPoint GetOrNull(IAddinJointElement joint)
        {
            var attached = joint.IsUsable() ? joint.Attached : null;
            if (!attached.IsUsable() || !ProfileProvider.ContainsProfileOf(attached))
                return null;

            return new Base.Catalog.ConnectionPoint.ConnectionPoint(attached, joint,
                OwningFactory.GetFor(joint, attached), CatalogConfiguration.SteelPackageSelector);
        }
    }
}
