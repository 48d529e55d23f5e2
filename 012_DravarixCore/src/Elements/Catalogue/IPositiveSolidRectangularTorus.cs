namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="PositiveSolidRectangularTorus"/>, with the members it offers.
    /// </summary>
    public interface IPositiveSolidRectangularTorus : ISolidRectangularTorus
    {
    }
}
