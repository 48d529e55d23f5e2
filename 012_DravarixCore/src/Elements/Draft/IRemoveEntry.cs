namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     The role of <see cref="RemoveEntry"/>, with the members it offers.
    /// </summary>
    public interface IRemoveEntry : IEntry
    {
    }
}
