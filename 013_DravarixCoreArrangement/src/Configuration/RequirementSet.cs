/*
 * Collects requirements in a mutable list and answers whether a StateSet satisfies all of them.
 * Sets can be merged by flattening other sets' lists, filtered by the property a requirement
 * targets, and extended with present properties through each one's Require value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Arrangement.Configuration
{
    public class RequirementSet
    {
        public RequirementSet(IEnumerable<IRequirement> requirements = null)
        {
            // The input is copied into a new list, so later changes to the passed sequence do not
            // affect this set; null gives an empty list.
            Requirements = requirements == null ? new List<IRequirement>() : new List<IRequirement>(requirements);
        }

        public RequirementSet(IEnumerable<RequirementSet> requirementSets) : this(requirementSets.SelectMany(rs => rs.Requirements))
        { }

        public List<IRequirement> Requirements { get; }

        public void Add(IEnumerable<IRequirement> requirements)
        {
            Requirements.AddRange(requirements);
        }

        public void Add(params IRequirement[] requirements)
        {
            Add(requirements.AsEnumerable());
        }

        public IEnumerable<IPropertyRequirement> GetRequirementsOf(IProperty property)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));
            // Matching calls Equals on the given property, so a requirement whose Property is null
            // is skipped rather than throwing.
            return Requirements.OfType<IPropertyRequirement>().Where(r => property.Equals(r.Property));
        }

        public IEnumerable<IRangeRequirement> GetRequirementsOf(IRangeProperty property)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));
            return Requirements.OfType<IRangeRequirement>().Where(r => property.Equals(r.Property));
        }

        /// <summary>
        /// An empty set counts as fulfilled by any state set, since All returns true when there are
        /// no elements.
        /// </summary>
        public bool AreFulfilledBy(StateSet stateSet) => Requirements.All(r => r.IsFulfilledBy(stateSet));
    }

    public static class RequirementSetExtensions
    {
        public static void Add(this RequirementSet set, params IPresentProperty[] presentProperties)
        {
            set.Add(presentProperties.Select(p => p.Require));
        }
    }
}
