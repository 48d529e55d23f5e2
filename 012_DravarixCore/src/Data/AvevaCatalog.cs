/*
 * Plugs the platform's element and catalog functions into the shared AddinConfiguration and
 * CatalogConfiguration hooks, and builds catalog element paths from the addin shortcut.
 * InitializeCatalogFunctions has to run before shared code calls any of these hooks. The blueprint
 * delegate reads GetStringIdentifier only when it is invoked, so the order of assignments inside
 * the method does not matter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Aveva.Core.Database;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils.App;
using Dravarix.Core.App;
using Dravarix.Core.Construction.Synchronizing;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Hierarchy;

namespace Dravarix.Core.Data
{
    public static class AvevaCatalog
    {
        /// <summary>
        /// This is the path prefix for catalog elements. For example, shortcut "abc" gives
        /// "/ABC/CAT/", and GetStringIdentifier appends the dravarix id to it.
        /// </summary>
        private static readonly string CatalogIdStart = $"/{DravarixAddin.Shortcut.ToUpperInvariant()}/CAT/";

        internal static void InitializeCatalogFunctions()
        {
            AddinConfiguration.ElementNameExists = ElementFactory.Exists;
            AddinConfiguration.GetElementOrNull = ElementFactory.GetOrNull;
            AddinConfiguration.EnumerableToElements = EnumerableToElements;
            AddinConfiguration.GetAllRelatedElementsOf = ToolCoordinationUtils.GetAllRelatedElementsOf;
            AddinConfiguration.PlatformResourceManager = Properties.Resources.ResourceManager;
            CatalogConfiguration.GetBlueprint = GetIdentifierFunction<ICatSpec>();
            CatalogConfiguration.GetStringIdentifier = dravarixId => CatalogIdStart + dravarixId;
            CatalogConfiguration.IsFromAddinCatalog = AvevaAddin.IsFromAddinCatalog;
            CatalogConfiguration.GetSupportOrNullFunc = (e, b) => SupportFinder.GetSupportOrNull(e, withFallback: b);
            CatalogConfiguration.GetShapeOrNull = e => SupportFinder.GetShapeOrNull(e);
            CatalogConfiguration.GetSupportCollector = () => SupportFinder.GetSupportCollector();
            CatalogConfiguration.CreateSupportOrNullFunc = e => SupportFinder.GetAllowedSupportOwnerOrNull(e)?.CreateSupport();
        }

        /// <summary>
        /// The returned delegate turns a dravarix id into an AvevaBlueprint for the full catalog
        /// path. The spec itself is looked up later, on the first CatSpec read.
        /// </summary>
        private static Func<string, IBlueprint> GetIdentifierFunction<T>()
            where T : class, IElement
        {
            return dravarixId => new AvevaBlueprint(CatalogConfiguration.GetStringIdentifier(dravarixId));
        }

        /// <summary>
        /// Lazily yields the factory result for each DbElement in the sequence and skips every
        /// other object. The result is passed on as is, with no null filter.
        /// </summary>
        private static IEnumerable<IAddinElement> EnumerableToElements(IEnumerable enumerable)
        {
            foreach (var o in enumerable)
            {
                if (o is DbElement dbElement)
                {
                    yield return AvevaElementFactory.GetOrNull(dbElement);
                }
            }
        }

        public static ICatSpec? GetCurrentJoint()
        {
            return GetJoint(version: "Current");
        }

        /// <summary>
        /// Uses the same prefix as CatalogIdStart. For example, version "Current" with shortcut
        /// "abc" looks up "/ABC/CAT/JointCurrent".
        /// </summary>
        public static ICatSpec? GetJoint(string version)
        {
            return ElementProvider.GetOrNullWithWarning<ICatSpec>($"/{DravarixAddin.Shortcut.ToUpperInvariant()}/CAT/Joint{version}");
        }
    }
}
