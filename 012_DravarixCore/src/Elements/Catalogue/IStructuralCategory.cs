namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="StructuralCategory"/>, with the members it offers.
    /// </summary>
    public interface IStructuralCategory : IElement
    {
    }
}
