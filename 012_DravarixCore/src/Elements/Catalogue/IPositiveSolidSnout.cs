namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="PositiveSolidSnout"/>, with the members it offers.
    /// </summary>
    public interface IPositiveSolidSnout : ISolidSnout
    {
    }
}
