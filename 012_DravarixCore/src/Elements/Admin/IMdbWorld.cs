namespace Dravarix.Core.Elements.Admin
{
    /// <summary>
    ///     The role of <see cref="MdbWorld"/>, with the members it offers.
    /// </summary>
    public interface IMdbWorld : IElement
    {
    }
}
