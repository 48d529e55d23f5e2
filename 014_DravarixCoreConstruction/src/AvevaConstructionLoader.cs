/*
 * Connects the catalog layer to this assembly by assigning factories and callbacks to the static
 * CatalogConfiguration hooks in Startup. Startup must run before catalog code calls any of those
 * hooks. AdjustJoint is the callback that moves a joint to a new owning element: it either re-owns
 * the joint in place or recreates it from its attached section.
 */
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Migration;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Core.Construction.ConnectionPoint;
using Dravarix.Core.Construction.PipeSupport;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Listing.Description;
using JetBrains.Annotations;
using System.Linq;
using Dravarix.Core.Arrangement.PipeSupport;

namespace Dravarix.Core.Construction
{
    public class AvevaConstructionLoader
    {
        [UsedImplicitly]
        public static void Startup()
        {
            CatalogConfiguration.DescriptionProvider = new ElementDescriptionProvider();
            CatalogConfiguration.GetConnectionPoint = ConnectionPointFactory.GetOrNull;
            CatalogConfiguration.GetConnectionBuilder = (attaSection, joint, owning) =>
                new ConnectionBuilder(attaSection, joint, owning);
            CatalogConfiguration.GetJointReconstructorFunc = CutbackJointReconstructor.GetReconstructor;
            // The joint's own cut setting is used first; only when it is null is a cut mode
            // initialized from the second argument through the migration helper.
            CatalogConfiguration.GetCutSetting = (j, a) => j.CutSetting ?? SteelworkMigration.InitializeCutmode(a);
            CatalogConfiguration.AdjustJoint = AdjustJoint;
            CatalogConfiguration.GetPipePoint = a => PipePointFactory.GetFor(a);
            CatalogConfiguration.GetPipeSupportBuilder = (p, o) => new PipeSupportBuilder(p, o);
            // One shared builder instance serves both the main and the sub pipework hooks.
            CatalogConfiguration.MainPipeworkBuilder = CatalogConfiguration.SubPipeworkBuilder = new AvevaAttaBuilder();
        }

        private static IAddinJointElement AdjustJoint(IAddinJointElement joint, IAddinElement owning, ConnectionSide side)
        {
            // Primary-like joints are kept and only re-owned. Any other joint is deleted and a new
            // one is created on the same section for the given side, so callers may get back a
            // different object than the one they passed in.
            if (joint is IPrimaryJointLike) // joints from sections have already the new owning set
            {
                joint.OwningOrNull = owning;
                return joint;
            }

            var section = joint.Attached;
            joint.Delete();

            return section.CreateJoint(owning, side);
        }
    }
}
