namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="PositiveSolidBoxing"/>, with the members it offers.
    /// </summary>
    public interface IPositiveSolidBoxing : ISolidBoxing
    {
    }
}
