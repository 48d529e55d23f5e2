using Aveva.Core.Database.Filters;

namespace Dravarix.Core.Filters;

internal static class ConjunctionSimplifications
{
    #region Conjunction

    public static BaseFilter And(BaseFilter left, BaseFilter right)
    {
        switch (left)
        {
            case FalseFilter:
                return Simplifications.TheFalseFilter;
            case TrueFilter: 
                return right;
        }

        switch (right)
        {
            case FalseFilter:
                return Simplifications.TheFalseFilter;
            case TrueFilter: 
                return left;
        }

        if (left is AndFilter left_) return ConjunctionAndAnything(left_, right);
        if (right is AndFilter right_) return ConjunctionAndAnything(right_, left);
        if (Equals(left, right)) return left;
        return new AndFilter(left, right);
    }

    public static BaseFilter ConjunctionAndAnything(AndFilter left, BaseFilter right)
    {
        AndFilter newFilter = new();

        foreach (var leftSub in left.EnumSubFilters())
        {
            var result = And(leftSub, right);
            switch (result)
            {
                case FalseFilter:
                    return result;
                case TrueFilter:
                    continue;

                case AndFilter:
                    newFilter.Add(leftSub);
                    continue;

                default:
                    newFilter.Add(result);
                    // The above Add includes all filters of the right side.
                    right = Simplifications.TheTrueFilter;
                    break;
            }
        }

        switch (right)
        {
            case TrueFilter: return newFilter;
        }

        newFilter.Add(right);
        return newFilter;
    }

    /// <summary>
    /// Creates a new filter containing the not yet considered filters.
    /// </summary>
    /// <remarks>
    /// Diese Funktion ist deswegen effizient, weil And Filter im Gegensatz to Or Filters nicht mehrfach
    /// hintereinander stehen können, so daß hier immer aufgetrennt wird von dem Zustand, in dem der AndFilter
    /// schon da ist.
    /// </remarks>
    internal static BaseFilter Rest(BaseFilter[] filters, int startIndex)
    {
        if (startIndex >= filters.Length) return Simplifications.TheTrueFilter;
        if (startIndex + 1 == filters.Length) return filters[startIndex];

        var newFilter = new AndFilter();
        for (var i = startIndex; i < filters.Length; i++)
            newFilter.Add(filters[i]);
        return newFilter;
    }
    #endregion
}
