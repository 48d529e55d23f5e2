/*
 * Ruleset element that creates representation rules through CreateRule.
 */
namespace Dravarix.Core.Elements.Draft
{
    public interface IRepresentationRuleset : IElement
    {
        IRepresentationRule CreateRule();
    }
}
