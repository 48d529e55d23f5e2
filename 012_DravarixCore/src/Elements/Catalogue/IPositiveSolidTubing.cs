namespace Dravarix.Core.Elements.Catalogue
{
    /// <summary>
    ///     The role of <see cref="PositiveSolidTubing"/>, with the members it offers.
    /// </summary>
    public interface IPositiveSolidTubing : ISolidTubing
    {
    }
}
