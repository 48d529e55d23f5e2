/*
 * Turns filter trees into readable text. FilterToString fills a StringBuilder through
 * AppendFilter, which picks a format by the filter's runtime type and recurses through
 * AppendCombinationFilters for and/or nodes, so nested filters come out fully parenthesised. Type,
 * owner-type and CATREF-type filters print "eq" for a single type or an "inset" list otherwise,
 * and any other filter falls back to its own ToString. StringJoin is a separate general helper for
 * joining any sequence.
 */
using System.Collections.Generic;
using System.Text;
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;

// ReSharper disable once CheckNamespace
namespace Dravarix.Core.Filters;

internal static class Debugging
{
    // https://stackoverflow.com/a/18816223
    public static string StringJoin<T>(
        this IEnumerable<T> collection,
        string separator = ", ")
    {
        var sb = new StringBuilder();
        var first = true;

        foreach (var item in collection)
        {
            if (first)
                first = false;
            else
                sb.Append(separator);
            sb.Append(item);
        }

        return sb.ToString();
    }

    public static string FilterToString(BaseFilter filter)
    {
        var sb = new StringBuilder();
        sb.AppendFilter(filter);
        return sb.ToString();
    }

    public static void AppendFilter(this StringBuilder sb, BaseFilter filter)
    {
        switch (filter)
        {
            case TypeFilter tf:
                sb.AppendTypeFilter(tf);
                break;
            case OwnerTypeFilter f:
                sb.AppendOwnerTypeFilter(f);
                break;
            case CatrefTypeFilter ctf:
                sb.AppendCatrefTypeFilter(ctf);
                break;
            case AndFilter af:
                sb.AppendCombinationFilters("and", af.filters);
                break;
            case OrFilter of:
                sb.AppendCombinationFilters("or", of.filters);
                break;
            case TrueFilter:
                sb.Append("true");
                break;

            case FalseFilter:
                sb.Append("false");
                break;

            // Filters with no case of their own are written through StringBuilder.Append(object),
            // which uses their ToString.
            default:
                sb.Append(filter);
                break;
        }

    }

    /// <summary>
    /// Each sub-filter is wrapped in parentheses with the operator between them, so two sub-filters
    /// give "(A) and (B)"; an empty set of filters appends nothing.
    /// </summary>
    private static void AppendCombinationFilters(this StringBuilder sb, string op, IEnumerable<BaseFilter> filters)
    {

        var first = true;
        foreach (var f in filters)
        {
            if (first)
                first = false;
            else
            {
                sb.Append(" ");
                sb.Append(op);
                sb.Append(" ");
            }

            sb.Append("(");
            sb.AppendFilter(f);
            sb.Append(")");
        }
    }

    private static void AppendTypeFilter(this StringBuilder sb, TypeFilter filter)
    {
        sb.Append("TYPE");
        var types = filter.types;
        // One type gives "TYPE eq A"; otherwise each name is followed by a space, so two types
        // give "TYPE inset (A B )" and no types give "TYPE inset ()".
        if (types.Length == 1)
        {
            sb.Append(" eq ");
            sb.Append(types[0].Name);
        }
        else
        {
            sb.Append(" inset (");
            foreach (var t in types)
            {
                sb.Append(t.Name);
                sb.Append(" ");
            }
            sb.Append(")");
        }
    }

    private static void AppendOwnerTypeFilter(this StringBuilder sb, OwnerTypeFilter filter)
    {
        // Same layout as the type filter, but it reads the owner filter's types.
        sb.Append("TYPE of OWN");
        var types = filter.OwnerFilter.types;
        if (types.Length == 1)
        {
            sb.Append(" eq ");
            sb.Append(types[0].Name);
        }
        else
        {
            sb.Append(" inset (");
            foreach (var t in types)
            {
                sb.Append(t.Name);
                sb.Append(" ");
            }
            sb.Append(")");
        }
    }

    private static void AppendCatrefTypeFilter(this StringBuilder sb, CatrefTypeFilter filter)
    {
        // Same layout again, but it reads the types that are checked against the CATREF element.
        sb.Append("TYPE of CATR");
        var types = filter.CatrefFilter.types;
        if (types.Length == 1)
        {
            sb.Append(" eq ");
            sb.Append(types[0].Name);
        }
        else
        {
            sb.Append(" inset (");
            foreach (var t in types)
            {
                sb.Append(t.Name);
                sb.Append(" ");
            }
            sb.Append(")");
        }
    }
}
