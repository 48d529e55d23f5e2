namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="PositiveSolidCylinderWithTop"/>, with the members it offers.
    /// </summary>
    public interface IPositiveSolidCylinderWithTop : ISolidCylinderWithTop
    {
    }
}
