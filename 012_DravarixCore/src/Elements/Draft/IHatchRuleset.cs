namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     The role of <see cref="HatchRuleset"/>, with the members it offers.
    /// </summary>
    public interface IHatchRuleset : IElement
    {
    }
}
