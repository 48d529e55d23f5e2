namespace Dravarix.Core.Elements.Design.Accommodation
{
    /// <summary>
    ///     The role of <see cref="Room"/>, with the members it offers.
    /// </summary>
    public interface IRoom : IElement
    {
    }
}
