/*
 * Keeps global registries of families and identifiers keyed by their ids, and offers overloads
 * that build them from plain values or from catalog data. Every overload funnels into the two core
 * Add methods, which throw on a null id and log, then replace, an entry with an existing id.
 * Identifier ids are formed by appending an extension to a family id or data id, and captions and
 * pictures fall back along a fixed chain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Identification
{
    public static class Identification
    {
        private static Dictionary<string, IFamily> FamilyRegistry { get; } = new Dictionary<string, IFamily>();

        private static Dictionary<string, IIdentifier> IdentifierRegistry { get; } =
            new Dictionary<string, IIdentifier>();

        public static IFamily AddFamily(string dravarixId, IBaseData prototype)
        {
            return AddFamily(dravarixId, dravarixId, prototype.GetPic);
        }

        public static IFamily AddFamily(string dravarixId, string caption, IBaseData prototype)
        {
            return AddFamily(dravarixId, caption, prototype.GetPic);
        }

        public static IFamily AddFamily(string dravarixId, string caption, Func<Bitmap> getPic = null)
        {
            if (dravarixId is null)
            {
                throw new ArgumentNullException(nameof(dravarixId));
            }

            if (FamilyRegistry.ContainsKey(dravarixId))
            {
                DravarixLog.Error($"Family `{dravarixId}` already exists, will be overriden.");
            }

            // A null caption falls back to the id itself.
            IFamily family = new Family(dravarixId, caption ?? dravarixId, getPic);
            FamilyRegistry[dravarixId] = family;
            return family;
        }

        [Obsolete]
        public static IFamily GetFamily(string dravarixId)
        {
            // A miss is logged, and a new family with the id as its caption is registered and
            // returned, so the caller always gets a family back.
            if (!FamilyRegistry.TryGetValue(dravarixId, out var family))
            {
                DravarixLog.Error($"Family `{dravarixId}` unexpected new.");
                family = AddFamily(dravarixId, dravarixId);
            }

            return family;
        }

        public static IIdentifier AddIdentifier(string dravarixId, IIdentifierDescription description, IFamily family,
            Func<Image> getPic = null)
        {
            if (dravarixId is null)
            {
                throw new ArgumentNullException(nameof(dravarixId));
            }

            if (IdentifierRegistry.ContainsKey(dravarixId))
            {
                DravarixLog.Error($"Identifier `{dravarixId}` already exists, will be overriden.");
            }

            IIdentifier identifier = new Identifier(dravarixId, description, family, getPic);
            IdentifierRegistry[dravarixId] = identifier;
            return identifier;
        }

        public static IIdentifier AddIdentifier(IFamily family, string idExtension, string description,
            Func<Image> getPic = null)
        {
            var iidd = IdentifierDescription.Create(description);
            // The id is the family id followed by the extension, e.g. family "F" with extension
            // "-1" gives "F-1".
            return AddIdentifier(family.DravarixId + idExtension, iidd, family, getPic);
        }

        public static IIdentifier AddIdentifier(this IBaseData data, IFamily family, string idExtension = "",
            string caption = null, Func<Image> getPic = null,
            int? pieces = null, string positioning = null)
        {
            // The caption comes from the argument, else the data's caption, else the family's
            // caption; the picture source follows the same order: argument, then data, then
            // family.
            var iidd = IdentifierDescription.Create(caption ?? data.Caption ?? family.Caption,
                pieces, positioning);
            return AddIdentifier(data.DravarixId + idExtension, iidd, family, getPic ?? data.GetPic ?? family.GetPic);
        }


        public static IIdentifier AddFallbackIdentifier(string name, Func<Bitmap> getPic)
        {
            var iidd = IdentifierDescription.Create(name);
            // Registers a family and an identifier that both use the given name as their id and
            // caption.
            return AddIdentifier(name, iidd, AddFamily(name, name, getPic));
        }
    }
}
