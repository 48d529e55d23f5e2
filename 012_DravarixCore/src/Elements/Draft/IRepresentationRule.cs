namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     The role of <see cref="RepresentationRule"/>, with the members it offers.
    /// </summary>
    public interface IRepresentationRule : IElement
    {
    }
}
