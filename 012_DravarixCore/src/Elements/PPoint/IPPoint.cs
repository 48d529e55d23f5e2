using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using System;

namespace Dravarix.Core.Elements.PPoint
{
    /// <summary>
    ///     The role of <see cref="PPoint"/>, with the members it offers.
    /// </summary>
    public interface IPPoint
    {
        int Number { get; }
        IElement? Owner { get; }
        IPosition Position { get; set; }
        IDirection Direction { get; }
        string? ConnectionType { get; }
        double NominalDiameter { get; }
        double OutsideDiameter { get; }
    }
}
