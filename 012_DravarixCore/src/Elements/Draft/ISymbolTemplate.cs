namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     The role of <see cref="SymbolTemplate"/>, with the members it offers.
    /// </summary>
    public interface ISymbolTemplate : IElement
    {
    }
}
