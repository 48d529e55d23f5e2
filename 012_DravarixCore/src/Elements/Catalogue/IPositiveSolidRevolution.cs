namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="PositiveSolidRevolution"/>, with the members it offers.
    /// </summary>
    public interface IPositiveSolidRevolution : ISolidRevolution
    {
    }
}
