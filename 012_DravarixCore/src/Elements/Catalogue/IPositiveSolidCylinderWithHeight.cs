namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="PositiveSolidCylinderWithHeight"/>, with the members it offers.
    /// </summary>
    public interface IPositiveSolidCylinderWithHeight : ISolidCylinderWithHeight
    {
    }
}
