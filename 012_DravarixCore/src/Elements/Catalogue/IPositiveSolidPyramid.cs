namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="PositiveSolidPyramid"/>, with the members it offers.
    /// </summary>
    public interface IPositiveSolidPyramid : ISolidPyramid
    {
    }
}
