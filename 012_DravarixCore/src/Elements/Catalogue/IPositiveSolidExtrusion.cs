namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="PositiveSolidExtrusion"/>, with the members it offers.
    /// </summary>
    public interface IPositiveSolidExtrusion : ISolidExtrusion
    {
    }
}
