namespace Dravarix.Core.Elements.Admin
{
    /// <summary>
    ///     The role of <see cref="TeamElement"/>, with the members it offers.
    /// </summary>
    public interface ITeamElement : IElement
    {
    }
}
