/*
 * Library element whose one declared member creates representation rulesets.
 */
namespace Dravarix.Core.Elements.Draft
{
    public interface IRepresentationLibrary : IElement
    {



        IRepresentationRuleset CreateRuleset();
    }
}
