namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="PositiveSolidBox"/>, with the members it offers.
    /// </summary>
    public interface IPositiveSolidBox : ISolidBox
    {
    }
}
