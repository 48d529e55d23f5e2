using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using System;

namespace Dravarix.Core.Elements
{
    /// <summary>
    ///     The role of <see cref="EndPointBase"/>, with the members it offers.
    /// </summary>
    public interface IEndPoint
    {
        int Number { get; set; }
        IElement? Owner { get; }
        string? ConnectionType { get; set; }
        IDirection Direction { get; set; }
        double NominalDiameter { get; set; }
        double OutsideDiameter { get; }
        bool IsPositioned { get; set; }
        IPosition Position { get; set; }
        IElement? ConnectedElement { get; set; }
        void ConnectTo(IPPoint pPoint);
    }
}
