/*
 * Zone acting as a support owner: CreateSupport creates a new structure under the zone, wraps it
 * according to the configured shape mode and then tries to name it.
 */
using System;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Hierarchy
{
    internal class StructureSupportOwner : Zone, ISupportOwner
    {
        public StructureSupportOwner(IZone zone) : base(zone.DbElement) { }

        public IAddinSupportElement CreateSupport()
        {
            // Subframework mode creates the main steel framework at once because its shapes live
            // inside it; Framework mode puts shapes directly in the structure; any other mode
            // throws.
            IAddinSupportElement support = HierarchyConfigs.Current.ShapeMode switch
            {
                ShapeMode.Framework => new StructureFrameworkSupport(CreateStructure(), false),
                ShapeMode.Subframework => new StructureSubframeworkSupport(CreateStructure(), true),
                _ => throw new ArgumentOutOfRangeException()
            };
            Dravarix.Base.Addin.Naming.Namer.TryName(support, true);
            return support;
        }
    }
}
