namespace Dravarix.Core.Elements.Admin
{
    /// <summary>
    ///     The role of <see cref="AdminWorld"/>, with the members it offers.
    /// </summary>
    public interface IAdminWorld : IElement
    {
    }
}
