/*
 * Holds a primary and a fallback expression as a two-argument call headed get-or-fallback, exposed
 * through the generic Count and indexer so the pattern helpers can match it like any other call.
 * Simplify settles on the primary when it reduces to a constant, otherwise on a constant fallback.
 */
using Dravarix.Habitus.Model.Evaluation;

using System;

using static Dravarix.Habitus.Model.Expressions.ExpressionFactory;

namespace Dravarix.Habitus.Model.Expressions
{
    /// <summary>
    /// ヘルパ・クラス。
    /// get-desp-at や get-param-at などの値取得が失敗したときのフォールバックを記述できる
    /// </summary>
    internal class GetOrFallbackExpr : Expression
    {
        public const string Head = "get-or-fallback";

        /// <summary>
        /// A null part throws ArgumentNullException at once.
        /// </summary>
        private GetOrFallbackExpr(Expression primary, Expression fallback)
        {
            Primary = primary ?? throw new ArgumentNullException(nameof(primary));
            Fallback = fallback ?? throw new ArgumentNullException(nameof(fallback));
        }

        internal static Expression Constructor(Expression primary, Expression fallback)
        {
            return new GetOrFallbackExpr(primary, fallback);
        }

        public Expression Primary { get; }

        public Expression Fallback { get; }

        public override int Count => 2;

        /// <summary>
        /// Index 0 builds a fresh Text(Head) on each read; indices outside 0 to 2 throw
        /// IndexOutOfRangeException.
        /// </summary>
        public override Expression this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0:
                        return Text(Head);
                    case 1:
                        return Primary;
                    case 2:
                        return Fallback;
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// If neither side reduces to a constant, the original node is returned with its
        /// unsimplified children.
        /// </summary>
        public override Expression Simplify(IEvaluationContext context)
        {
            var primary = this.Primary.Simplify(context);
            if (primary is IConstantExpression) { return primary; }
            var fallback = this.Fallback.Simplify(context);
            if (fallback is IConstantExpression) { return fallback; }
            return this;
        }

        public override string ToString()
        {
            return $"({Head} {Primary} {Fallback})";
        }
    }
}
