using System;
using System.Collections.Generic;
using System.Linq;

using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Base.Catalog
{
    /// <summary>
    /// Class <c>CatalogConfiguration</c> models global settings and references for catalog functionality.
    /// </summary>
    public static class CatalogConfiguration
    {
        /// <summary>
        /// Gets an <c>IBlueprint</c> object.
        /// </summary>
        public static Func<string, IBlueprint> GetBlueprint { get; set; }

        /// <summary>
        /// Gets an identifier string of <c>IBlueprint</c> object.
        /// </summary>
        public static Func<string, string> GetStringIdentifier { get; set; }

        /// <summary>
        /// Checks if the <c>IBlueprint</c> is part of the catalog.
        /// </summary>
        public static Func<IBlueprint, bool> IsFromAddinCatalog { get; set; }
        
        /// <summary>
        /// Gets an element description.
        /// </summary>
        public static Listing.Description.IElementDescriptionProvider DescriptionProvider { get; set; }

        /// <summary>
        /// Gets an optional <c>AddinSupportElement</c> object including the element and businesses logic.
        /// </summary>
        public static Func<IAddinElement, bool, IAddinSupportElement> GetSupportOrNullFunc { get; set; }

        /// <summary>
        /// Gets an optional <c>AddinShapeElement</c> object.
        /// </summary>
        public static Func<IAddinElement, IAddinShapeElement> GetShapeOrNull { get; set; }

        /// <summary>
        /// Gets an <c>ElementCollector</c> object.
        /// </summary>
        public static Func<IElementCollector> GetSupportCollector { get; set; }

        /// <summary>
        /// The HashSet to store special part Item numbers.
        /// </summary>
        static HashSet<string> SpecialPartItemNumbers { get; } = new HashSet<string>();

        /// <summary>
        /// Creates a support element from the first root candidate that yields one.
        /// </summary>
        /// <param name="rootCandidates">The list of root candidates.</param>
        public static IAddinSupportElement CreateSupportOrNull(params IAddinElement[] rootCandidates)
        {
            foreach (var c in rootCandidates)
            {
                var support = CreateSupportOrNullFunc(c);
                if (support != null) return support;
            }
            return null;
        }

        /// <summary>
        /// Register custom special parts with their respective Item Numbers.
        /// </summary>
        /// <param name="specialPartNumbers">Param array of special item numbers</param>
        public static void RegisterSpecialPartNumbers(params string[] specialPartNumbers)
        {
            SpecialPartItemNumbers.UnionWith(specialPartNumbers);
        }

        /// <summary>
        /// Checks if special parts are registered.
        /// </summary>
        /// <returns><c>true</c> if special parts are registered; otherwise <c>false</c></returns>
        public static bool HasSpecialParts()
        {
            return SpecialPartItemNumbers.Any();
        }

        /// <summary>
        /// Checks if Item number is registered as a special part.
        /// </summary>
        /// <param name="itemNumber">The Item number.</param>
        /// <returns><c>true</c> if Item number is registered; otherwise <c>false</c></returns>
        public static bool IsSpecialPart(string itemNumber)
        {
            return SpecialPartItemNumbers.Contains(itemNumber);
        }

        /// <summary>
        /// Gets an indicator if <c>design element</c> is from catalog.
        /// </summary>
        /// <param name="designElement">The <c>design element</c></param>
        public static bool IsBasedOnAddinCatalog(this IAddinDesignElement designElement)
        {
            return designElement.IsUsable() && IsFromAddinCatalog(designElement.Blueprint);
        }

        /// <summary>
        /// Gets an optional <c>AddinSupportElement</c> object.
        /// </summary>
        /// <param name="element">The design element.</param>
        /// <returns>The support element, or <c>null</c> if there is none.</returns>
        public static IAddinSupportElement GetSupportOrNull(IAddinElement element,
                                                            bool withFallback = true)
        {
            return GetSupportOrNullFunc(element, withFallback);
        }

        /// <summary>
        /// Checks if an optional <c>AddinSupportElement</c> is present.
        /// </summary>
        /// <param name="element">The design element.</param>
        /// <param name="support">The support element.</param>
        /// <returns><c>true</c> if optional support element not null; otherwise <c>false</c></returns>
        public static bool TryGetSupport(IAddinElement element,
                                         out IAddinSupportElement support,
                                         bool withFallback = true)
        {
            support = GetSupportOrNull(element, withFallback);
            return support != null;
        }

        /// <summary>
        /// Checks if an optional <c>AddinShapeElement</c> is present.
        /// </summary>
        /// <param name="element">The design element.</param>
        /// <param name="shape">The shape element.</param>
        /// <returns><c>true</c> if optional shape element not null; otherwise <c>false</c></returns>
        public static bool TryGetShape(IAddinElement element,
                                       out IAddinShapeElement shape)
        {
            shape = GetShapeOrNull(element);
            return shape != null;
        }

        public static Func<IAddinJointElement, IAddinElement, ConnectionSide, IAddinJointElement> AdjustJoint { get; set; }
            = (j, _, __) => j;

        /// <summary>
        /// Gets an optional <c>support</c> builder.
        /// </summary>
        public static Func<IAddinElement, IAddinSupportElement> CreateSupportOrNullFunc { private get; set; }

        /// <summary>
        /// Gets an optional profile.
        /// </summary>
        public static Func<IAddinSectionElement, INormProfile> AddAndGetProfileOrNull { get; set; }

        /// <summary>
        /// Gets a pline.
        /// </summary>
        public static IPLineResolver PLineResolver { get; set; }
        
        /// <summary>
        /// Gets a connection point.
        /// </summary>
        public static Func<IAddinJointElement, IConnectionPoint> GetConnectionPoint { get; set; }
        
        /// <summary>
        /// Gets a steel package selector.
        /// </summary>
        public static ISteelPackageSelector SteelPackageSelector { get; set; }
        
        /// <summary>
        /// Gets a connection builder.
        /// </summary>
        public static Func<IAddinSectionElement, IAddinJointElement, ISteelOwning, IConnectionBuilder>
            GetConnectionBuilder
        { get; set; }

        /// <summary>
        /// Creates a function that filters the eligible packages according to the given criteria.
        /// </summary>
        public static
            Func<IAddinJointElement, Func<IList<IAddinDesignElement>, IConnectionChooser, ICollection<IPackage>>>
            GetJointReconstructorFunc
        {
            get;
            set;
        }


        /// <summary>
        /// Gets a cut setting.
        /// </summary>
        public static Func<IAddinJointElement, IAddinSectionElement, CutSetting> GetCutSetting { get; set; }


        /// <summary>
        /// Gets a pipe point.
        /// </summary>
        public static Func<IAddinAttaElement, IPipePoint> GetPipePoint { get; set; }

        /// <summary>
        /// Gets a biulder for pipesupports.
        /// </summary>
        public static Func<IPipePoint, IPipeOwning, IPipeSupportBuilder> GetPipeSupportBuilder { get; set; }

        public static Func<IAddinElement, RoutingType> GetRoutingType { get; set; }

        public static IPipeworkBuilder MainPipeworkBuilder { get; set; }

        public static IPipeworkBuilder SubPipeworkBuilder { get; set; }

        public static IBlueprint FixationWallBlueprintOrNull { get; set; } = null;
        
        public static Action<IGirder> QuickConnect { get; set; } = null;
    }


    /// <summary>
    /// Class <c>CatalogFeatures</c> provides feature flags for enabling optional functionality.
    /// </summary>
    public static class CatalogFeatures
    {
        /// <summary>
        /// Gets support with <c>attachment</c> points only.
        /// </summary>
        public static bool AttaOnlySupports { get; set; }

        /// <summary>
        /// Gets invalid configuration.
        /// </summary>
        public static bool RemoveOnInvalidConfig { get; set; }

        /// <summary>
        /// Gets flexible adjustment for small parts.
        /// </summary>
        public static bool UseFlexibleSmallParts { get; set; }

        /// <summary>
        /// Gets custom adjustment for small parts.
        /// </summary>
        public static bool AllowCustomSmallParts { get; set; }
    }
}
