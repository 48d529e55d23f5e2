/*
 * Chooses the steel pre-selection data for one attached section element from the side its owning
 * reports, builds a state set from it and asks the connected collectors to refresh.
 * ConnectionAnalyser holds the element, its owning and the collectors; Apply must run before
 * SteelPreSelectionData is set and before States reflects the connection. ArrangementConstants
 * classifies pipe and steel directions as almost horizontal, almost vertical or upward by their
 * angle to Up in degrees, with default tolerances that callers may overwrite but only the class
 * itself reads.
 */
using System.Collections.Generic;

using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Owning;

using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public class ConnectionAnalyser : IStatesProvider
    {
        public ConnectionAnalyser(IAddinSectionElement attached, ISteelOwning owning)
        {
            Attached = attached;
            Owning = owning;
        }

        public IAddinSectionElement Attached { get; }

        public ISteelOwning Owning { get; }

        public ISteelPreSelectionData SteelPreSelectionData { get; private set; }

        public IList<IStatesCollector> ConnectedCollectors { get; } = new List<IStatesCollector>();

        public StateSet States { get; set; } = new StateSet();

        public void Apply()
        {
            // Without an attached element nothing is rebuilt: the previous pre-selection data and
            // States stay as they were and no refresh is queued.
            if (Attached == null)
            {
                return;
            }

            // The checks run Bracing, Passing, Coupling in that order, so a side partly in more
            // than one takes the first match; any other side is treated as regular.
            if (Owning.Side.IsPartlyIn(ConnectionSide.Bracing))
            {
                SteelPreSelectionData = new BracingSteelPreSelectionData(Attached, Owning);
            }
            else if (Owning.Side.IsPartlyIn(ConnectionSide.Passing))
            {
                SteelPreSelectionData = new CrossSteelPreSelectionData(Attached, Owning);
            }
            else if (Owning.Side.IsPartlyIn(ConnectionSide.Coupling))
            {
                SteelPreSelectionData = new CouplingSteelPreSelectionData(Attached, Owning);
            }
            else
            {
                SteelPreSelectionData = new RegularSteelPreSelectionData(Attached, Owning);
            }

            var conditions = new ConnectionCircumstances(SteelPreSelectionData);
            States = conditions.States;

            // Queued only after States has been replaced, so the refresh follows the new states.
            FilterStateManager.EnqueueRefreshables(ConnectedCollectors);
        }
    }

    public static class ArrangementConstants
    {
        /// <summary>
        /// The setter is public and the getter private, so other code can change these defaults
        /// while only the checks below read them.
        /// </summary>
        public static double AlmostHorizontalPipeAngle { private get; set; } = 5;

        public static double AlmostVerticalPipeAngle { private get; set; } = 5;

        public static double AlmostHorizontalSteelAngle { private get; set; } = 10;

        public static double AlmostVerticalSteelAngle { private get; set; } = 10;

        /// <summary>
        /// Horizontal means the angle to Up is at least 90 minus the tolerance: with the default 5,
        /// a direction at 86 degrees passes (86 &gt;= 85) and one at 84 fails.
        /// </summary>
        public static bool IsAlmostHorizontalPipe(Geometry.IDirection tubingDirection, double? angleTolerance = default)
        {
            var steelAngle = Geometry.Direction.Up.AbsAngle(tubingDirection, 1);
            return steelAngle >= 90 - (angleTolerance ?? AlmostHorizontalPipeAngle);
        }

        public static bool IsAlmostVerticalPipe(Geometry.IDirection tubingDirection, double? angleTolerance = default)
        {
            var steelAngle = Geometry.Direction.Up.AbsAngle(tubingDirection, 1);
            // Vertical means within the tolerance of Up: at the default 5, 4 degrees passes and 6
            // fails; a tolerance argument replaces the default.
            return steelAngle <= (angleTolerance ?? AlmostVerticalPipeAngle);
        }

        public static bool IsAlmostHorizontalSteel(Geometry.IDirection steelDirection, double? angleTolerance = default)
        {
            var steelAngle = Geometry.Direction.Up.AbsAngle(steelDirection, 1);
            return steelAngle >= 90 - (angleTolerance ?? AlmostHorizontalSteelAngle);
        }

        public static bool IsAlmostVerticalSteel(Geometry.IDirection steelDirection, double? angleTolerance = default)
        {
            var steelAngle = Geometry.Direction.Up.AbsAngle(steelDirection, 1);
            return steelAngle <= (angleTolerance ?? AlmostVerticalSteelAngle);
        }

        /// <summary>
        /// Uses Angle rather than AbsAngle; true when the direction lies at most 90 degrees from
        /// Up.
        /// </summary>
        public static bool IsRatherUpwards(Geometry.IDirection steelDirection)
        {
            var angle = steelDirection.Angle(Geometry.Direction.Up, 1);
            return angle <= 90;
        }
    }
}
