using Aveva.Core.Database;
using Aveva.Core.Utilities.Messaging;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Elements.Helper
{
    /// <summary>
    ///     The role of <see cref="OrientedElement"/>, with the members it offers.
    /// </summary>
    public interface IOrientedElement : IElement, Dravarix.Base.Addin.Elements.IAddinOrientedElement
    {
        new IPosition Position { get; set; }
        new IOrientation Orientation { get; set; }
        void AddPositionRule(IOrientedElement seniorOrientedElement);
        void AddOrientationRule(IOrientedElement seniorOrientedElement);
    }
}
