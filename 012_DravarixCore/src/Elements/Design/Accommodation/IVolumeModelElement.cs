using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Accommodation
{
    /// <summary>
    ///     The role of <see cref="VolumeModelElement"/>, with the members it offers.
    /// </summary>
    public interface IVolumeModelElement : IOrientedElement
    {
    }
}
