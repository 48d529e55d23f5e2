namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="GridWorld"/>, with the members it offers.
    /// </summary>
    public interface IGridWorld : IElement
    {
    }
}
