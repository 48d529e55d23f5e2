namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="PositiveSolidCone"/>, with the members it offers.
    /// </summary>
    public interface IPositiveSolidCone : ISolidCone
    {
    }
}
