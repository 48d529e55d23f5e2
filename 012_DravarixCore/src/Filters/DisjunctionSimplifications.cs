/*
 * Or is the entry point: it short-circuits True and False operands, then dispatches on operand
 * types to helpers. The helpers merge type sets, compare string values, factor out shared conjunct
 * prefixes or merge into existing OR lists, and otherwise a new OrFilter is built. Helpers call
 * back into Or for sub-parts, so simplification is recursive. IsImpliedBy is the shared absorption
 * test: when one operand implies the other, only the weaker one is kept.
 */
using System.Linq;
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;

namespace Dravarix.Core.Filters
{
    /// <summary>
    /// Provides static methods for simplifying disjunctions of filters into a more compact format.
    /// A disjunction is a logical OR operation (e.g., A OR B).
    /// </summary>
    internal static class DisjunctionSimplifications
    {
        /// <summary>
        /// Simplifies a disjunction (OR operation) of two filters by applying various logical simplifications.
        /// This includes handling special cases like True/False filters, implications, and combinations of specific filter types.
        /// </summary>
        /// <param name="left">The left side of the OR operation.</param>
        /// <param name="right">The right side of the OR operation.</param>
        /// <returns>A simplified BaseFilter representing the disjunction.</returns>
        public static BaseFilter Or(BaseFilter left, BaseFilter right)
        {
            // True absorbs anything and False is the identity of OR, so these cases end before any
            // type-specific merging.
            switch (left)
            {    
                case TrueFilter _:
                    return left;
                case FalseFilter _:
                    return right;
            }
            switch (right)
            {
                case TrueFilter _:
                    return right;
                case FalseFilter _:
                    return left;
                // A conjunction on the right is handled before the left-side cases, so (A OR B) OR
                // (C AND D) goes to AnythingOrConjunction, not DisjunctionOrAnything.
                case AndFilter andFilter:
                    return AnythingOrConjunction(left, andFilter);
            }
            switch (left)
            {
                case OrFilter orFilter:
                    return DisjunctionOrAnything(orFilter, right);
                case TypeFilter typeFilter:
                    if (right is TypeFilter typeFilter2)
                    {
                        return TypeOrType(typeFilter, typeFilter2);
                    }
                    break;
                case OwnerTypeFilter ownerTypeFilter:
                    if (right is OwnerTypeFilter ownerTypeFilter2)
                    {
                        return OwnerTypeOrOwnerType(ownerTypeFilter, ownerTypeFilter2);
                    }
                    break;
                case StringAttributeIgnoreCaseFilter stringFilter:
                    if (right is StringAttributeIgnoreCaseFilter stringFilter2)
                    {
                        return ValueOrValue(stringFilter, stringFilter2);
                    }
                    break;
                // The non-null test and a reference test can come in either order; both
                // arrangements reach NonNullOrRef with the arguments swapped into place.
                case NonNullReferenceFilter nonNullReferenceFilter when right is AttributeRefFilter referenceFilter:
                    return NonNullOrRef(nonNullReferenceFilter, referenceFilter);
                case AttributeRefFilter attributeRefFilter when right is NonNullReferenceFilter nonNullReferenceFilter:
                    return NonNullOrRef(nonNullReferenceFilter, attributeRefFilter);
            }
            // Absorption fallback: if right implies left, right adds nothing, e.g. X OR X returns
            // X through the Equals test.
            return left.IsImpliedBy(right) ? left : new OrFilter(left, right);
        }

        /// <summary>
        /// Tries to merge right into one member of the existing OR list; a successful merge
        /// consumes right, and the other members are kept unchanged.
        /// </summary>
        private static BaseFilter DisjunctionOrAnything(OrFilter left, BaseFilter right)
        {
            var filters = new OrFilter();
            foreach (var subLeft in left.EnumSubFilters())
            {
                var subFilter = Or(subLeft, right);
                switch (subFilter)
                {
                    // One member OR right is always true, so the whole disjunction is.
                    case TrueFilter trueFilter:
                        return trueFilter;
                    case FalseFilter _:
                        break;
                    // An OrFilter result means no merge happened, so the original member is kept
                    // and right stays pending.
                    case OrFilter _:
                        filters.Add(subLeft);
                        break;
                    default:
                        filters.Add(subFilter);
                        // Right has been absorbed, so later members see Or(member, False), which
                        // returns the member untouched. Example: (Type{A} OR P) OR Type{B} gives
                        // Type{A,B} OR P.
                        right = Simplifications.TheFalseFilter;
                        break;
                }
            }
            // Right merged with no member, so it becomes a new member of the list.
            if (!(right is FalseFilter))
            {
                filters.Add(right);
            }
            return filters;
        }

        private static BaseFilter TypeOrType(TypeFilter left, TypeFilter right)
        {
            var result = new TypeFilter();
            foreach (var leftType in left.EnumTypes())
            {
                result.Add(leftType);
            }
            foreach (var rightType in right.EnumTypes())
            {
                result.Add(rightType);
            }
            return result;
        }

        private static BaseFilter OwnerTypeOrOwnerType(OwnerTypeFilter left, OwnerTypeFilter right)
        {
            // Cloning leaves left unmodified; the result keeps left's settings and extends its
            // owner type set with the right owner types.
            var ownerTypeFilter = (OwnerTypeFilter)left.Clone();
            foreach (var rightType in right.OwnerFilter.EnumTypes())
            {
                ownerTypeFilter.OwnerFilter.Add(rightType);
            }
            return ownerTypeFilter;
        }

        private static BaseFilter ValueOrValue(StringAttributeIgnoreCaseFilter left, StringAttributeIgnoreCaseFilter right)
        {
            if (Equals(left.Attribute, right.Attribute))
            {
                // x = v OR x <> v for the same value covers every element.
                if (left.Equality != right.Equality && left.UpcaseValue == right.UpcaseValue)
                {
                    return Simplifications.TheTrueFilter;
                }
                // With two inequalities, equal values give the same filter. Different values can't
                // both fail, since x equals at most one of them, so the OR is always true.
                if (left.Equality == false && right.Equality == false)
                {
                    if (left.UpcaseValue == right.UpcaseValue)
                    {
                        return left;
                    }
                    return Simplifications.TheTrueFilter;
                }
            }
            return new OrFilter(left, right);
        }

        private static BaseFilter NonNullOrRef(NonNullReferenceFilter left, AttributeRefFilter right)
        {
            if (Equals(left.Attribute, right.Attribute))
            {
                // If right is exactly this reference test against the element
                // DbElement.GetElement() returns, the pair covers both outcomes and gives True.
                // Any other reference on the same attribute is treated as covered by the non-null
                // test, so left alone is returned.
                var nullRef = new AttributeRefFilter(left.Attribute, DbElement.GetElement());
                if (right.Equals(nullRef))
                {
                    return Simplifications.TheTrueFilter;
                }
                return left;
            }
            return new OrFilter(left, right);
        }

        private static BaseFilter AnythingOrConjunction(BaseFilter left, AndFilter right)
        {
            switch (left)
            {
                case AndFilter leftAndFilter:
                    return ConjunctionOrConjuction(leftAndFilter, right);
            }
            // Right implies its first conjunct, so if that conjunct implies left then right
            // implies left, and A OR (A AND B) reduces to A.
            if (left.IsImpliedBy(right.First))
            {
                return left;
            }
            return new OrFilter(left, right);
        }
        /// <summary>
        /// True means every element right matches is also matched by left; when no rule below
        /// applies it falls back to equality.
        /// </summary>
        private static bool IsImpliedBy(this BaseFilter left, BaseFilter right)
        {
            switch (left)
            {
                case TypeFilter leftType:
                    if (right is TypeFilter rightType)
                    {
                        return leftType.IsTypeImpliedBy(rightType);
                    }
                    break;
                case OwnerTypeFilter leftOwnerType:
                    if (right is OwnerTypeFilter rightOwnerType)
                    {
                        return leftOwnerType.OwnerFilter.IsTypeImpliedBy(rightOwnerType.OwnerFilter);
                    }
                    break;
            }

            // An OR on the right implies left only if each member does; an AND implies left once
            // any conjunct does; an OR on the left is implied once any member is.
            if (right is OrFilter rightOrFilter)
            {
                return rightOrFilter.EnumSubFilters().All(subRight => left.IsImpliedBy(subRight));
            }
            if (right is AndFilter rightAndFilter && rightAndFilter.EnumSubFilters().Any(subRight => left.IsImpliedBy(subRight)))
            {
                return true;
            }
            if (left is OrFilter leftOrFilter && leftOrFilter.EnumSubFilters().Any(subLeft => subLeft.IsImpliedBy(right)))
            {
                return true;
            }
            return Equals(left, right);
        }

        /// <summary>
        /// Subset test: every type in right must be in left, e.g. {A,B} is implied by {A} but not
        /// by {A,C}; an empty right counts as implied.
        /// </summary>
        private static bool IsTypeImpliedBy(this TypeFilter left, TypeFilter right)
        {
            foreach (var rightType in right.EnumTypes())
            {
                if (!left.Contains(rightType))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Factors out the longest common prefix of conjuncts, compared position by position with
        /// Equals: (A AND B) OR (A AND C) becomes A AND (B OR C).
        /// </summary>
        private static BaseFilter ConjunctionOrConjuction(AndFilter left, AndFilter right)
        {
            var leftFilters = left.filters;
            var rightFilters = right.filters;
            var minLen = System.Math.Min(leftFilters.Length, rightFilters.Length);
            var sameStart = 0;
            while (sameStart < minLen && Equals(leftFilters[sameStart], rightFilters[sameStart]))
            {
                sameStart = sameStart + 1;
            }
            // Every conjunct of left also starts right, so right implies left and left is enough,
            // e.g. (A AND B) OR (A AND B AND C) gives A AND B.
            if (sameStart == leftFilters.Length)
            {
                return left;
            }
            if (sameStart == rightFilters.Length)
            {
                return right;
            }
            // Nothing is shared at the front, and conjuncts that match at other positions are not
            // factored out.
            if (sameStart == 0)
            {
                return new OrFilter(left, right);
            }
            var sameStartFilter = new AndFilter();
            for (int i = 0; i < sameStart; i++)
            {
                sameStartFilter.Add(leftFilters[i]);
            }
            var leftRestFilter = ConjunctionSimplifications.Rest(leftFilters, sameStart);
            var rightRestFilter = ConjunctionSimplifications.Rest(rightFilters, sameStart);
            var restFilter = Or(leftRestFilter, rightRestFilter);
            // If the remainders combine to True, the shared prefix alone decides the result.
            if (restFilter is TrueFilter)
            {
                return sameStartFilter;
            }
            sameStartFilter.Add(restFilter);
            return sameStartFilter;
        }
    }
}
