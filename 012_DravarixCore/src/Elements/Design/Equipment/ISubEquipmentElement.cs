using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Equipment
{
    /// <summary>
    ///     The role of <see cref="SubEquipmentElement"/>, with the members it offers.
    /// </summary>
    public interface ISubEquipmentElement : IOrientedElement
    {
    }
}
