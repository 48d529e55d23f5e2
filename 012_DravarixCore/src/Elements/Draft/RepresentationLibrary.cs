/*
 * Three wrappers form a chain: a representation library creates rulesets, and each ruleset creates
 * rules. Every new element is appended as the last member of its parent. A rule only passes its
 * expected element type to the base and adds no properties of its own.
 */
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Dravarix.Base.Catalog;

namespace Dravarix.Core.Elements.Draft
{
    internal class RepresentationLibrary : Element, IRepresentationLibrary
    {
        internal RepresentationLibrary(DbElement element)
            : base(element, DbElementTypeInstance.RPLB) { }
        
        public IRepresentationRuleset CreateRuleset()
        {
            return CreateAsLastMember<IRepresentationRuleset>(DbElementTypeInstance.RRST);
        }
    }

    internal class RepresentationRule : Element, IRepresentationRule
    {
        internal RepresentationRule(DbElement element)
            : base(element, DbElementTypeInstance.RRULE) { }

    }

    internal class RepresentationRuleset : Element, IRepresentationRuleset
    {
        internal RepresentationRuleset(DbElement element)
            : base(element, DbElementTypeInstance.RRST) { }

        public IRepresentationRule CreateRule()
        {
            return CreateAsLastMember<IRepresentationRule>(DbElementTypeInstance.RRULE);
        }
    }
}
