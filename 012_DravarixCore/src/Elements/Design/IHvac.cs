namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="Hvac"/>, with the members it offers.
    /// </summary>
    public interface IHvac : IElement
    {
    }
}
