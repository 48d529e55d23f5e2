/*
 * Keeps a global list of small-part categories, each one a setting container under a shared
 * SmallParts root. Add builds a category from catalog parts, with the first part as the fallback
 * default. The category appends custom parts when that feature is on and creates numbered
 * SmallPartSetting slots. Lookups scan every category's available parts by blueprint catalog id or
 * by Dravarix id. A package finds its active slots through the first connector brick that has a
 * category.
 */
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Infrastructure;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Steelwork.SmallParts
{
    public static class SmallPartsRegistry
    {
        /// <summary> The number of custom parts. </summary>
        public const int MaxSettingsPerCategory = 6;

        /// <summary>
        /// Parent container for every category and for the default settings made by
        /// GetOrCreateDefault.
        /// </summary>
        internal static IDravarixSettingContainer SmallParts { get; } = new DravarixSettingContainer("SmallParts");
        public static IList<SmallPartCategory> Categories { get; } = new List<SmallPartCategory>();

        public static SmallPartCategory Add(string settingId, 
            string title, string caption,
            ICollection<ISmallPartData> availableParts,
            ISmallPartData defaultPart = null)
        {
            // availableParts must hold at least one part. First() throws on an empty collection,
            // both here when no default is given and in the category constructor when it reads the
            // bore.
            var category = new SmallPartCategory(settingId, title, caption, availableParts,
                defaultPart ?? availableParts.First());
            Categories.Add(category);
            return category;
        }

        public static ICollection<SmallPartSetting> GetAvailableSmallPartSettings
            (this IPackage package)
        {
            // Only the first connector brick with a non-null category counts. A package without
            // one yields null rather than an empty list.
            var connectorBrick = package.Bricks.OfType<ConnectorBrick>()
            .FirstOrDefault(b => b.Category != null);

            if (connectorBrick == null)
                return null;

            return connectorBrick.Category.ConfiguredSmallParts.Where(c => c.Active).ToList();
        }

        public static ISmallPartData GetDataOrNull(IBlueprint blueprint)
        {
            // Scans in registration order, and the first part with the same catalog id wins.
            // Custom parts are included, since they were appended to AvailableSmallParts.
            foreach (var category in Categories)
                foreach (var part in category.AvailableSmallParts)
                    if (part.Blueprint.CatalogId == blueprint.CatalogId)
                        return part;

            return null;
        }
        public static IBlueprint GetSmallPartOrNull(this IBlueprint blueprint) => GetDataOrNull(blueprint)?.Blueprint;

        /// <summary>
        /// Returns the shared default setting for the first part with this id, creating the setting
        /// if it is absent. Returns null when no category lists the id.
        /// </summary>
        public static SmallPartSetting GetSettingOrNull(string dravarixId)
        {
            foreach (var category in SmallPartsRegistry.Categories)
                foreach (var part in category.AvailableSmallParts)
                    if (part.DravarixId == dravarixId)
                        return SmallPartSetting.GetOrCreateDefault(part);

            return null;
        }
    }

    [System.Diagnostics.DebuggerDisplay("Category {Title}")]
    public class SmallPartCategory : DravarixSettingContainer
    {
        internal SmallPartCategory(string settingId, string title, string caption,
            ICollection<ISmallPartData> availableParts, ISmallPartData defaultPart) : base(settingId, SmallPartsRegistry.SmallParts)
        {
            Title = title;
            Caption = caption;
            // The category bore comes from the first listed part, not from the default part, and
            // custom parts inherit it.
            Bore = availableParts.First().Bore;

            AvailableSmallParts = availableParts.ToList();

            CustomSmallParts = new List<CustomSmallPartSetting>();
            // Custom parts are numbered 1 to MaxSettingsPerCategory and placed after the catalog
            // parts, so with the feature on, a category of 4 catalog parts lists 10.
            if (CatalogFeatures.AllowCustomSmallParts)
                for (int number = 1; number <= SmallPartsRegistry.MaxSettingsPerCategory; number++)
                {
                    var customDat = new CustomSmallPartSetting(number, this);
                    AvailableSmallParts.Add(customDat);
                    CustomSmallParts.Add(customDat);
                }

            // Rank 1 starts active and points at the default part. Ranks 2 to
            // MaxSettingsPerCategory start inactive with an empty caption and id.
            ConfiguredSmallParts = new List<SmallPartSetting>()
            {
                new SmallPartSetting(1, this, defaultPart)
            };

            for (int rank = 2; rank <= SmallPartsRegistry.MaxSettingsPerCategory; rank++)
                ConfiguredSmallParts.Add(new SmallPartSetting(rank, this));
        }

        public string Title { get; }
        public string Caption { get; }
        public int Bore { get; }

        public IList<ISmallPartData> AvailableSmallParts { get; }
        public IList<CustomSmallPartSetting> CustomSmallParts { get; }
        public IList<SmallPartSetting> ConfiguredSmallParts { get; }
    }

    public class SmallPartSetting : DravarixSettingContainer
    {
        /// <summary>
        /// Used by GetOrCreateDefault. The key is passed in directly rather than built from the
        /// rank, and the setting starts active with the given part.
        /// </summary>
        private SmallPartSetting(string id, int rank, IDravarixSettingContainer container, ISmallPartData defaultPart) : base(id, container)
        {
            Rank = rank;

            Active = new BooleanDravarixSetting("Active", this, true);
            UserCaption = new StringDravarixSetting("Caption", this, "Default");
            DravarixId = new StringDravarixSetting("Id", this, defaultPart.DravarixId);
        }

        /// <summary>
        /// The key is Sp plus the rank, for example Sp2.
        /// </summary>
        public SmallPartSetting(int rank, IDravarixSettingContainer container) : base($"Sp{rank}", container)
        {
            Rank = rank;

            Active = new BooleanDravarixSetting("Active", this, false);
            UserCaption = new StringDravarixSetting("Caption", this, "");
            DravarixId = new StringDravarixSetting("Id", this, "");
        }

        public SmallPartSetting(int rank, IDravarixSettingContainer container, ISmallPartData defaultPart) : base($"Sp{rank}", container)
        {
            Rank = rank;

            Active = new BooleanDravarixSetting("Active", this, true);
            UserCaption = new StringDravarixSetting("Caption", this, "Default");
            DravarixId = new StringDravarixSetting("Id", this, defaultPart.DravarixId);
        }

        public int Rank { get; }
        public BooleanDravarixSetting Active { get; }
        public StringDravarixSetting UserCaption { get; }
        public StringDravarixSetting DravarixId { get; }

        public static SmallPartSetting GetOrCreateDefault(ISmallPartData dat)
        {
            // Default settings are keyed Sp plus the part's Dravarix id. A setting already present
            // under the root is reused, and a new one gets rank 99.
            var id = "Sp" + dat.DravarixId;
            foreach (var sp in SmallPartsRegistry.SmallParts.Children.OfType<SmallPartSetting>())
                if (sp.Id == id)
                    return sp;

            return new SmallPartSetting(id, 99, SmallPartsRegistry.SmallParts, dat);
        }
    }
}
