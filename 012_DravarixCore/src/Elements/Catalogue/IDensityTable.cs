namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="DensityTable"/>, with the members it offers.
    /// </summary>
    public interface IDensityTable : IElement
    {
    }
}
