/*
 * Static migration hooks: a replaceable fixation action that does nothing until set (its getter is
 * internal) and registration of a legacy profile id against a blueprint name.
 */
using System;

using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Migration;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Core.Attributes.Udas;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Migration
{
    public class CoreMigration
    {
        public static Action<IElementUda<IAddinElement>, IFreeDesignElement> MigrateFixation { internal get; set; } = (_, _) => {};

        /// <summary>
        /// The constructed object is discarded; no reference is kept here.
        /// </summary>
        public static void RegisterOldProfileSpco(string legacyId, string spcoName, IProfileData profile)
            => new MigrationProfileData(legacyId, new AvevaBlueprint(spcoName), profile);
    }
}
