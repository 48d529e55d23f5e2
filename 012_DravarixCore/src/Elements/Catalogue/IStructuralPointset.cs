namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="StructuralPointset"/>, with the members it offers.
    /// </summary>
    public interface IStructuralPointset : ICatalogueComponentSet
    {
    }
}
