namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="PositiveSolidCircularTorus"/>, with the members it offers.
    /// </summary>
    public interface IPositiveSolidCircularTorus : ISolidCircularTorus
    {
    }
}
