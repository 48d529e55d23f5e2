using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using System;
using Dravarix.Core.Elements.PPoint;

namespace Dravarix.Core.Elements
{
    /// <summary>
    ///     The role of <see cref="EndPointBase"/>, with the members it offers.
    /// </summary>
    public interface IEndPoint : IPPoint
    {
        new string? ConnectionType { get; set; }
        new IDirection Direction { get; set; }
        new double NominalDiameter { get; set; }
        bool IsPositioned { get; set; }
        IPosition Position { get; set; }
        IElement? ConnectedElement { get; set; }
        void ConnectTo(IPPoint pPoint);
    }
}
