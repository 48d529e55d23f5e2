/*
 * Holds one VicinitySlot per VicinityRegion for a single girder, so blockers can be recorded per
 * region and each slot checked for clashes against that girder.
 */
using Dravarix.Base.Utils;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Girder.Templates;
using Dravarix.Base.Catalog.Vicinity;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Geometry;
using Dravarix.Base.Geometry.VolumeBox;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Base.Tools.Validation.Checks.ClashChecks;

internal class GirderVicinity
{
    public GirderVicinity(IGirder girder)
    {
        Girder = girder;
        // Uses one key per value from EnumExtensions.Items, and every slot refers to the same
        // girder. ToDictionary would throw if a region were returned twice.
        Slots = EnumExtensions.Items<VicinityRegion>().ToDictionary(r => r, r => new VicinitySlot(girder, r));
    }

    public IGirder Girder { get; }

    public IDictionary<VicinityRegion, VicinitySlot> Slots { get; }
}
