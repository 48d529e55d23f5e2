namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     The role of <see cref="AddEntry"/>, with the members it offers.
    /// </summary>
    public interface IAddEntry : IEntry
    {
    }
}
