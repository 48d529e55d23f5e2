namespace Dravarix.Core.Elements.Design.Accommodation
{
    /// <summary>
    ///     The role of <see cref="AreaDefinition"/>, with the members it offers.
    /// </summary>
    public interface IAreaDefinition : IElement
    {
    }
}
