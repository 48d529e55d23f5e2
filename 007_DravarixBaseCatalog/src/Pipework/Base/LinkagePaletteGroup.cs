/*
 * Groups the linkage palettes of one family. The constructor registers the family; CreateLinkages
 * then reads the family's items, resolves each item's pipe linkage data and asks the subclass to
 * turn it into a palette. Items that name no linkage, or an unknown one, are logged and skipped,
 * so the resulting list can be shorter than the item list.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Data.Pipework;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Pipework.Base
{
    public abstract class LinkagePaletteGroup : IConfigGroup
    {
        public IFamily Family { get; }
        public string ConfigId => Family.DravarixId;
        public string ConfigCaption => Family.Caption;
        public IEnumerable<IConfigEntry> ConfigEntries { get; }
        
        public ICollection<IState> ProvidedStates { get; } = new List<IState>();
        public IEnumerable<LinkagePalette> LinkagePalettes { get; private set; } = new List<LinkagePalette>();
        
        protected abstract LinkagePalette CreateLinkage(string dravarixId, IFamily family, IPipeLinkageData linkageData);

        public LinkagePaletteGroup(string dravarixId, string caption)
        {
            Family = Identification.Identification.AddFamily(dravarixId, caption);
        }

        public void CreateLinkages()
        {
            var linkagePalettes = new List<LinkagePalette>();
            // When the family has no items, this returns early and keeps the previous
            // LinkagePalettes, which start as an empty list.
            if (!ItemData.ViaFamilyDravarixId.TryGet(Family.DravarixId, out var items))
            {
                return;
            }
            foreach (var itemData in items)
            {
                if (string.IsNullOrEmpty(itemData.LinkageDravarixId))
                {
                    DravarixLog.Error($"Item '{itemData.DravarixId}' is part of the linkage group '{Family.DravarixId}' but does not refer to a pipe linkage - ignoring");
                    continue;
                }
                if (!PipeLinkageData.ViaLinkageDravarixId.TryGet(itemData.LinkageDravarixId, out var linkageData))
                {
                    DravarixLog.Error($"Item '{itemData.DravarixId}' (linkage group '{Family.DravarixId}') links to an invalid pipe linkage ('{itemData.LinkageDravarixId}') - ignoring");
                    continue;
                }
                // Each palette receives the item's own id, not the linkage id, together with the
                // shared family.
                var linkagePalette = CreateLinkage(itemData.DravarixId, Family, linkageData);

                linkagePalettes.Add(linkagePalette);
            }

            // LinkagePalettes changes in a single assignment, made only after all items are
            // processed.
            LinkagePalettes = linkagePalettes;
        }

        public IOptionNode OptionNode { get; set; }
    }
}
