/*
 * Links addin data blueprints to Aveva catalogue specifications. AvevaDataIdentifier holds a
 * catalogue id and resolves its specification lazily, while each CachedCatSpec passes itself to
 * the static Register delegate in its constructor, so that delegate must be assigned first. The
 * extension methods cast a data item's Blueprint to AvevaDataIdentifier to reach these objects.
 * MissingCachedCatSpec logs an error when created and throws if its CatSpec is read.
 * CachedCatSpecRegistry indexes cached specifications by name.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Base.Utils.Registration;
using System;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Caching;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Core.Caching.DesignParameters;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Data
{
    public class AvevaDataIdentifier : IAddinIdentifier
    {
        private ICatSpec _catSpec;
        public string CatalogId { get; }
        public ICachedCatSpec CachedCatSpec { get; }

        public ICatSpec CatSpec
        {
            // Looks the element up by name on first read and stores it; a null result is not
            // stored, so each later read repeats the lookup.
            get => _catSpec ?? (_catSpec = ElementProvider.GetOrNullWithWarning<ICatSpec>(CatalogId));
            private set => _catSpec = value;
        }

        public AvevaDataIdentifier(string catalogId)
        {
            CatalogId = catalogId;
            CachedCatSpec = new CachedCatSpec(catalogId);
        }

        public AvevaDataIdentifier(ICatSpec catSpec)
        {
            CatalogId = catSpec.FullName;
            CatSpec = catSpec;
            CachedCatSpec = new CachedCatSpec(CatSpec, CatalogId);
        }

        /// <summary>
        /// Equal when the catalogue ids match as strings; a null other gives false unless this id
        /// is also null.
        /// </summary>
        public bool Equals(IBlueprint other) => CatalogId == other?.CatalogId;
    }

    public static class AvevaDataExtensions
    {
        /// <summary>
        /// Throws InvalidCastException if Blueprint is an object of another type.
        /// </summary>
        public static ICatSpec GetCatSpec(this IBaseData data) => ((AvevaDataIdentifier)data.Blueprint).CatSpec;
        public static IProfileCatSpec GetProfileCatSpec(this IProfileData data) => (IProfileCatSpec)GetCatSpec(data);
        public static ICachedCatSpec GetCachedCatSpec(this IBaseData data) => ((AvevaDataIdentifier)data.Blueprint).CachedCatSpec;
        public static IProfileCatSpec GetDefaultCatSpec(this AddinProfile profile) => GetProfileCatSpec(profile.GetDefaultData());
        public static ICachedCatSpec GetDefaultCachedCatSpec(this AddinProfile profile) => GetCachedCatSpec(profile.GetDefaultData());
    }

    public class CachedCatSpec : ICachedCatSpec
    {
        public static Action<ICachedCatSpec> Register { private get; set; }
        public string CatSpecName { get; }
        public ICatSpec CatSpec { get; }
        public IReferenceProperties ReferenceProperties { get; set; }

        public CachedCatSpec(string catSpecName)
        {
            CatSpecName = catSpecName;
            CatSpec = ElementProvider.GetOrNullWithWarning<ICatSpec>(CatSpecName);
            // Register is invoked from the constructor, so it must be set before any instance is
            // made, or this line throws NullReferenceException.
            Register(this);
        }

        public CachedCatSpec(ICatSpec catSpec, string exceptionNote)
        {
            CatSpec = catSpec ?? throw new ArgumentNullException("catSpec (" + exceptionNote + ")");
            CatSpecName = CatSpec.FullName;
            Register(this);
        }

        public override string ToString() => CatSpecName;
    }

    public class MissingCachedCatSpec : IMissingCachedCatSpec
    {
        public string CatSpecName { get; }

        public ICatSpec CatSpec => throw new InvalidOperationException("Cannot assign Missing Specification `" + CatSpecName + "`");

        public IReferenceProperties ReferenceProperties { get; set; }

        public MissingCachedCatSpec(string name, string category)
        {
            CatSpecName = name;
            DravarixLog.Error("Missing " + category + " Specification Component : " + CatSpecName + " (missing currently expected)");
        }

        public override string ToString() => CatSpecName;
    }

    public class CachedCatSpecRegistry : StringRegistry<ICachedCatSpec>
    {
        protected override string GetIndex(ICachedCatSpec item) => item.CatSpecName;
    }
}
