/*
 * Zone acting as a support owner in SUPPO mode: it creates a SUPPO, tries to name it, and only
 * then forces the main steel framework to exist, so the derived STRU and MAIN names can use the
 * support's name.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Addin.Naming;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Hierarchy
{
    internal class SuppoSupportOwner : Zone, ISupportOwner
    {
        public SuppoSupportOwner(IZone zone) : base(zone.DbElement) { }

        public IAddinSupportElement CreateSupport()
        {
            var support = new SuppoSupport(CreateSuppo());
            Namer.TryName(support, true);
            _ = support.MainSteelFramework; // HACK: access to create default main steel framework
            return support;
        }
    }
}
