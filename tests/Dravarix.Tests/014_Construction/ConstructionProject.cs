using System;
using System.Linq;
using System.Reflection;
using Aveva.Core.Database;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Catalog;
using Dravarix.Base.Geometry;
using Dravarix.Core.Arrangement.Catalog;
using Dravarix.Core.Attributes.Udas;
using CoreUdas = Dravarix.Core.Attributes.Udas.Definitions.CoreUdas;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Construction;
using Dravarix.Core.App;
using Dravarix.Core.Converter;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Hierarchy;
using Dravarix.Tests.Core;
using Stubs.Aveva;

namespace Dravarix.Tests.Construction
{
    /// <summary>
    ///     LisAddin.Startup's steps behind the licence check: the catalogue functions, the construction udas off, the catalogue
    ///     loader, the construction loader and the support hierarchy.
    /// </summary>
    internal static class ConstructionProject
    {
        /// <summary>The catalogue functions point the platform resources at Dravarix.Core's: the tests after these read theirs.</summary>
        public static void KeepPlatformResources(Action test)
        {
            var resources = AddinConfiguration.PlatformResourceManager;
            try { test(); }
            finally { AddinConfiguration.PlatformResourceManager = resources; }
        }

        public static DbElement StartWithZone(string folder)
        {
            var zone = CoreProject.OpenWithZone(folder);
            // the add-in's construction udas in the project's dictionary
            var construction = CoreUdas.Instance.Construction;
            foreach (var property in construction.GetType().GetProperties().Where(p => p.PropertyType == typeof(IUdaDefinition)))
                HostProject.DefineAttribute(((IUdaDefinition)property.GetValue(construction)).Code);
            typeof(AvevaCatalog).GetMethod("InitializeCatalogFunctions", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            ConstructionUdas.DisableConstructionUdas = true;
            AvevaCatalogLoader.Startup(null);
            AvevaConstructionLoader.Startup();
            // the steps of AvevaConfiguration.Initialize (behind the add-in's PML package and its pmllib) that the jobs read
            AddinConfiguration.AngleConverter = new AvevaAngleConverter();
            AddinConfiguration.DistanceConverter = new AvevaDistanceConverter();
            AddinConfiguration.NumberConverter = new AvevaNumberConverter();
            AddinConfiguration.PositionConverter = (IConverter<IPosition>)Internal("Converter.AvevaPositionConverter");
            AddinConfiguration.DirectionConverter = (IConverter<IDirection>)Internal("Converter.AvevaDirectionConverter");
            AddinConfiguration.SetUndoMark = (Action)Delegate.CreateDelegate(typeof(Action), InternalType("App.AvevaUndo").GetMethod("SetUndoMark"));
            CatalogConfiguration.GetRoutingType = Routing.GetRoutingType;
            HierarchySettings.Initialize(HierarchyConfigs.GetFor(SupportMode.RodList, ShapeMode.SingleShape, AttaMode.None));
            return zone;
        }

        private static Type InternalType(string name) => typeof(AvevaConfiguration).Assembly.GetType("Dravarix.Core." + name);

        private static object Internal(string name) => Activator.CreateInstance(InternalType(name), true);
    }
}
