/*
 * Exposes a PML.NET add-in whose Startup runs the base startup with DralavikSetup.Configure. After
 * that it configures construction, catalogue and interop loading, material pseudo-attributes, the
 * hierarchy and naming, stopping early if the base startup returns false. SetCatalogCode forwards
 * to the material class under the same exception wrapper. Test overwrites the material text of
 * every specification component in four specification worlds with one shared material text.
 */
using System;
using Dravarix.Base.Utils.App;
using Dravarix.Core.PmlNet;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Arrangement.Catalog;
using Dravarix.Core.Arrangement.Naming;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Hierarchy;
using Dravarix.Core.Naming;
using Dravarix.Core.App;
using Dravarix.Core.Interop;
using Naming = Dravarix.Base.Addin.Naming.Namer;
using ConstructionUdas = Dravarix.Core.Attributes.Udas.Implementations.ConstructionUdas;
using ElementProvider = Dravarix.Base.Addin.Elements.ElementProvider;

namespace Dravarix.Dralavik.Aveva
{
    [PmlNetCallable]
    public class LisAddin : PmlAddin
    {
        [PmlNetCallable]
        public LisAddin()
        {
        }

        [PmlNetCallable]
        public void Assign(LisAddin addin)
        {
        }

        [PmlNetCallable]
        public void Startup(string pmllibDirectory)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                // A false result from the base startup skips all of the remaining setup.
                if (!Startup(pmllibDirectory, DralavikSetup.Configure))
                {
                    return;
                }

                // Disable UDA Components, we do all the calcs and not AVEVA
                ConstructionUdas.DisableConstructionUdas = true;

                AvevaCatalogLoader.Startup(null);

                AvevaInteropConfiguration.Initialize();

                AvevaCatalogLoader.Startup(null);
                Dravarix.Core.Construction.AvevaConstructionLoader.Startup();

                // Turns on storing only after the loaders have started.
                AddinFeatures.StoringEnabled = true;

                // Material registration depends on ElementFactory.Exists checks, so it runs after
                // the catalogue and construction loaders.
                DralavikMaterial.LoadMaterialManagement();

                // The hierarchy is configured for rod-list support, single shapes and no
                // attachment mode.
                var config = HierarchyConfigs.GetFor(SupportMode.RodList, ShapeMode.SingleShape, AttaMode.None);
                HierarchySettings.Initialize(config);

                // Setup naming
                var addCatSpecNamer = new CoreNamer(CoreNamerPresettings.Create("Dummy"));
                // CatSpec naming uses a CoreNamer with "Dummy" presettings, alongside the general
                // namer.
                Naming.InitNaming(addCatSpecNamer, AvevaGeneralNamer.Instance);

                FirstFormLoadActions.Add(() => { });
            }, "Unhandled Exception");
        }

        [PmlNetCallable]
        public void SetCatalogCode(string code)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                DralavikMaterial.SetCatalogCode(code);
            }, "Unhandled Exception");
        }

        [PmlNetCallable]
        public void Test()
        {
            // Without the shared "/LIS/MAT/Common" text the method returns without changing
            // anything.
            var all = ElementProvider.GetOrNullWithoutWarning<IMaterialText>(
                "/LIS/MAT/Common");
            if (all == null)
            {
                return;
            }

            var palContinental = ElementProvider.GetOrNullWithWarning<ISpecificationWorld>("=15183/6");
            var palUk = ElementProvider.GetOrNullWithWarning<ISpecificationWorld>("=15183/64833");
            var palMjrc = ElementProvider.GetOrNullWithWarning<ISpecificationWorld>("=15185/10736");
            var palAme = ElementProvider.GetOrNullWithWarning<ISpecificationWorld>("=8253/42158");
            // Worlds that fail to resolve are logged with a warning and skipped in the loop.
            var allWorlds = new[] { palContinental, palUk, palMjrc, palAme };

            DravarixLog.Debug("Loading Material Information");
            // Forces the static constructor of MaterialData to run before any assignment.
            Dravarix.Base.Utils.App.Startup.LoadStaticConstructors(new[] { typeof(Dravarix.Dralavik.Addin.MaterialData) });
            
            DravarixLog.Debug("Start assigning materials");
            foreach (var world in allWorlds)
            {
                if (world == null)
                {
                    continue;
                }

                DravarixLog.Debug($"World: {world.Name}");

                var count = 0;

                foreach (var spco in world.GetAllMembersOfType<ISpecificationComponent>())
                {
                    // Replaces whatever material text the component had; the count logged per
                    // world is the number replaced.
                    spco.MaterialTextOrNull = all;

                    count++;
                }

                DravarixLog.Debug($"{count} items replaced");
            }
        }
    }
}
