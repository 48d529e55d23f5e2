namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     The role of <see cref="DraftWorld"/>, with the members it offers.
    /// </summary>
    public interface IDraftWorld : IElement
    {
    }
}
