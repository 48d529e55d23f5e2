namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     The role of <see cref="WallElement"/>, with the members it offers.
    /// </summary>
    public interface IWallElement : IElement
    {
    }
}
