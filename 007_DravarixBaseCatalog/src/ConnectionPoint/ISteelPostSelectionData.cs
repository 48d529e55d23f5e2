/*
 * Data after selection: connection side, state set, the owning position line with its touch
 * position, end small part and cut setting.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public interface ISteelPostSelectionData
    {
        ConnectionSide Side { get; }

        StateSet States { get; }

        IPLineIdentifier PLineOnOwning { get; }

        IPosition TouchPositionOnOwning { get; }

        SmallPartSetting EndSmallPart { get; }
 
        CutSetting CutSetting { get; }
    }
}
