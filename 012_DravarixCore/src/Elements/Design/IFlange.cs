namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="Flange"/>, with the members it offers.
    /// </summary>
    public interface IFlange : IElement
    {
    }
}
