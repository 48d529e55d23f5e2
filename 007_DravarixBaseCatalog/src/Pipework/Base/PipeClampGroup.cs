/*
 * Builds a family's pipe clamps from catalog item data and exposes them, sorted by default width,
 * as configuration entries and as start bricks. GetStartBricks first rebuilds the clamp list from
 * the items plus any clamps a subclass added through AddClamp. For each clamp it then wires the
 * linkage bricks of every palette with the group's connection type behind the clamp's link brick
 * for the matching rod size. Items with no clamp part, several different clamps, unknown clamp
 * data or no rod sizes are logged and skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework.Base;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Pipework.Base
{
    public abstract class PipeClampGroup : IConfigGroup
    {
        public ICollection<IPresentProperty> PresentProperties { get; }
        public IFamily Family { get; }

        /// <summary>
        /// Enumerates OrderedClamps at iteration time, so it reflects the list as it stands when
        /// read, not when first obtained.
        /// </summary>
        public IEnumerable<IConfigEntry> ConfigEntries
        {
            get
            {
                foreach (var pipeClamp in OrderedClamps)
                {
                    yield return pipeClamp;
                }
            }
        }

        public IEnumerable<PipeClamp> OrderedClamps { get; private set; } = new List<PipeClamp>();
        /// <summary>
        /// Holds the clamps a subclass added, so that each rebuild in CreateClamps merges them back
        /// in.
        /// </summary>
        private readonly List<PipeClamp> addedClamps = new List<PipeClamp>();
        public readonly ConnectionType ConnectionType;
        public readonly HeightMode HeightMode;
        public readonly PipeClampMaterial ClampMaterial;
        public readonly IEnumerable<LinkagePalette> SupportedLinkagePalettes;
        public string ConfigId => Family.DravarixId;
        public string ConfigCaption => Family.Caption;
        public IOptionNode OptionNode { get; set; }

        protected PipeClampGroup(string dravarixId, string caption, ConnectionType connectionType, HeightMode heightMode, PipeClampMaterial material, IEnumerable<LinkagePalette> supportedLinkagePalettes)
        {
            Family = Identification.Identification.AddFamily(dravarixId, caption);
            ConnectionType = connectionType;
            HeightMode = heightMode;
            ClampMaterial = material;
            PresentProperties = new List<IPresentProperty>();
            SupportedLinkagePalettes = supportedLinkagePalettes;
        }

        protected abstract PipeClamp CreateClamp(string dravarixId, Data.Pipework.IPipeClampData clampData);

        private void CreateClamps()
        {
            var pipeClamps = new List<PipeClamp>();
            if (ItemData.ViaFamilyDravarixId.TryGet(Family.DravarixId, out var itemDatas))
            {
                foreach (var itemData in itemDatas)
                {
                    // Only parts that name a clamp count. Repeating the same clamp id in several
                    // parts is accepted, because the check below counts distinct ids.
                    var clampDravarixIds = itemData.Parts.Where(part => !string.IsNullOrEmpty(part.ClampDravarixId)).Select(part => part.ClampDravarixId).ToArray();
                    if (clampDravarixIds.Length == 0)
                    {
                        DravarixLog.Error($"PipeClampGroup '{Family.DravarixId}' - Item '{itemData.DravarixId}' contains no parts which reffer to clamp data, ignoring it");
                        continue;
                    }
                    if (clampDravarixIds.Distinct().Count() > 1)
                    {
                        DravarixLog.Error($"PipeClampGroup '{Family.DravarixId}' - Item '{itemData.DravarixId}' contains references to multiple clamps, ignoring it - clamps: '{String.Join("', '", clampDravarixIds)}'");
                        continue;
                    }
                    var clampDravarixId = clampDravarixIds.First();
                    if (!Data.Pipework.PipeClampData.ViaClampDravarixId.TryGet(clampDravarixId, out var clampData))
                    {
                        DravarixLog.Error($"PipeClampGroup '{Family.DravarixId}' - Item '{itemData.DravarixId}' refers to clamp '{clampDravarixId}' which does not exist, ignoring it");
                        continue;
                    }

                    // A clamp without rod sizes would get no link bricks in GetStartBricks, so it
                    // is dropped here.
                    if (!clampData.SupportedRodSizes.Any())
                    {
                        DravarixLog.Error($"PipeClampGroup '{Family.DravarixId}' - Item '{itemData.DravarixId}' refers to clamp '{clampDravarixId}' which has no supported rod sizes and is thus unuseable, ignoring it");
                        continue;
                    }

                    var pipeClamp = CreateClamp(itemData.DravarixId, clampData);

                    pipeClamps.Add(pipeClamp);
                }
                pipeClamps = pipeClamps.OrderBy(c => c.DefaultClampWidth).ToList();
            }
            // PipeClamp does not override equality, so Union drops duplicates by reference.
            // OrderBy is stable, so clamps of equal default width keep items first and added
            // clamps after. When the family has no items, only the added clamps remain.
            OrderedClamps = pipeClamps.Union(addedClamps).OrderBy(c => c.DefaultClampWidth).ToList();
        }

        protected void AddClamp(PipeClamp clamp)
        {
            addedClamps.Add(clamp);
            // The clamp also joins the current list at once, so it appears in ConfigEntries before
            // the next rebuild.
            var allPipeClamps = OrderedClamps.Union(new[] { clamp }).OrderBy(c => c.DefaultClampWidth).ToList();
            OrderedClamps = allPipeClamps;
        }

        /// <summary>
        /// Written as an iterator, so CreateClamps runs only when enumeration starts. It runs again
        /// on every new enumeration and replaces OrderedClamps each time.
        /// </summary>
        public IEnumerable<IBrick> GetStartBricks()
        {
            CreateClamps();
            foreach (var pipeClamp in OrderedClamps)
            {
                var clampBrick = pipeClamp.PipeClampBrick;
                foreach (var rodSizeData in pipeClamp.SupportedRodSizes)
                {
                    foreach (var linkagePalette in SupportedLinkagePalettes.Where(l => l.ConnectionType == ConnectionType))
                    {
                        var linkageBricks = linkagePalette.GetBricksByRod(rodSizeData.RodSize);
                        // The clamp's link brick for a rod size is requested, and so created, only
                        // when some matching palette has at least one brick for that size.
                        foreach (var brick in linkageBricks)
                        {
                            ((IBrick)clampBrick.GetBricksByRod(rodSizeData.RodSize)).AddSuccessor(brick);
                        }
                    }
                }
                yield return clampBrick;
            }
        }
    }
}
