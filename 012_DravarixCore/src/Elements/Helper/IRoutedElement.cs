/*
 * Extends a catalogue-defined element with a routing owner, whose Head and Tail are end points,
 * and with read-only arrive and leave points.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Caching;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.PPoint;
using System;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     The role of <see cref="RoutedElement"/>, with the members it offers.
    /// </summary>
    public interface IRoutedElement : ICatalogueDefinedElement
    {
        IRoutingOwner Owner { get; }
        IPPoint ArrivePoint { get; }
        IPPoint LeavePoint { get; }
        void ConnectToPrevious();
        /// <summary>
        /// Both numbers are optional nullable ints, so omitting one passes null for it.
        /// </summary>
        void SetArriveAndLeavePointNumbers(int? arrivePointNumber = null, int? leavePointNumber = null);
    }
}
