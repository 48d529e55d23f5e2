using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Equipment
{
    /// <summary>
    ///     The role of <see cref="EquipmentElement"/>, with the members it offers.
    /// </summary>
    public interface IEquipmentElement : IOrientedElement
    {
    }
}
