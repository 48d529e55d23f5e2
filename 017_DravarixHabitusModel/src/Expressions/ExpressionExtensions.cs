/*
 * Pattern tests over Expression trees, where index 0 holds the head name as a string constant and
 * Count is the number of arguments after it. The constant tests feed IsCallOf, which lets the
 * design-parameter tests spot (get-desp-at N), bare or as the primary of get-or-fallback, and pick
 * out the data fields built on it.
 */
using Dravarix.Habitus.Model.Evaluation;

using System.Collections.Generic;

namespace Dravarix.Habitus.Model.Expressions
{
    public static class ExpressionExtensions
    {
        /// <summary>
        /// Only a Constant&lt;string&gt; matches; any other node, even one that would evaluate to a
        /// string, yields false and null.
        /// </summary>
        public static bool IsString(this Expression expr, out string value)
        {
            if (expr is Constant<string> cst)
            {
                value = cst.Value;
                return true;
            }
            value = null;
            return false;
        }

        public static bool IsReal(this Expression expr, out double value)
        {
            if (expr is Constant<double> cst)
            {
                value = cst.Value;
                return true;
            }
            value = 0.0;
            return false;
        }
        /// <summary>
        /// A real constant counts only if it has no fractional part: 3.0 gives 3, while 3.5 gives
        /// false and 0.
        /// </summary>
        public static bool IsInteger(this Expression expr, out int value)
        {
            if (IsReal(expr, out double dValue) && dValue == (int)dValue)
            {
                value = (int)dValue;
                return true;
            }
            value = 0;
            return false;
        }
        public static bool IsString(this Expression expr, string value)
        {
            return IsString(expr, out string s) && s == value;
        }

        /// <summary>
        /// Count excludes the head, so (sqrt x) has Count 1 while its indexer spans 0 to 1; a null
        /// expression gives false, so the callers below skip null expressions.
        /// </summary>
        public static bool IsCallOfLength(this Expression expr, string name, int count)
        {
            return expr != null && expr.Count == count && IsString(expr[0], name);
        }

        public static bool IsCallOf(this Expression expr, string name, out Expression arg)
        {
            if (IsCallOfLength(expr, name, 1))
            {
                arg = expr[1];
                return true;
            }
            arg = null;
            return false;
        }
        public static bool IsCallOf(this Expression expr, string name, out Expression arg1, out Expression arg2)
        {
            if (IsCallOfLength(expr, name, 2))
            {
                arg1 = expr[1];
                arg2 = expr[2];
                return true;
            }
            arg1 = null;
            arg2 = null;
            return false;
        }

        /// <summary>
        /// The index must already be an integral constant; a computed argument such as (+ 1 2) does
        /// not match.
        /// </summary>
        public static bool IsDesignParameter(this Expression expr, out int index)
        {
            if (expr.IsCallOf("get-desp-at", out Expression valueExpr)
                && valueExpr.IsInteger(out index))
            {
                return true;
            }

            index = 0;
            return false;
        }

        public static bool IsDesignParameter(this Expression expr, int index)
        {
            return expr.IsCallOf("get-desp-at", out Expression valueExpr)
                && valueExpr.IsInteger(out int idx)
                && (idx == index);
        }

        public static bool IsGetOrFallback(this Expression expr, out Expression def, out Expression fallback)
        {
            return expr.IsCallOf("get-or-fallback", out def, out fallback);
        }

        /// <summary>
        /// Returns the first field holding (get-desp-at index) either bare or wrapped as the
        /// primary of get-or-fallback.
        /// </summary>
        public static DF? GetDesignParameterFieldOrNull<DF>(this IEnumerable<DF> fields, int index)
            where DF : DataField<double>
        {
            foreach (var data in fields)
            {
                if (data.Expression.IsGetOrFallback(out Expression? primary, out _) && primary.IsDesignParameter(index))
                {
                    return data;
                }
                if (data.Expression.IsDesignParameter(index))
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// Only the wrapped form carries a default, so a bare (get-desp-at index) is passed over
        /// and the search continues.
        /// </summary>
        public static Expression? GetDesignParameterDefaultOrNull<DF>(this IEnumerable<DF> fields, int index)
            where DF : DataField<double>
        {
            foreach (var data in fields)
            {
                if (data.Expression.IsGetOrFallback(out Expression? primary, out Expression? fallback) && primary.IsDesignParameter(index))
                {
                    return fallback;
                }
            }
            return null;
        }
    }
}
