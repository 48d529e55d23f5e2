using Aveva.Core.Database;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Laser
{
    /// <summary>
    ///     The role of <see cref="XCell"/>, with the members it offers.
    /// </summary>
    public interface IXCell : IElement
    {
        IPosition Position { get; }
    }
}
