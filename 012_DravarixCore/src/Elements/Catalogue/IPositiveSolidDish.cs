namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="PositiveSolidDish"/>, with the members it offers.
    /// </summary>
    public interface IPositiveSolidDish : ISolidDish
    {
    }
}
