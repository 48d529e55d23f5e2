/*
 * Base type of the expression tree: nodes expose indexed children with a Count and reduce
 * themselves against an evaluation context through Simplify.
 */
using Dravarix.Habitus.Model.Evaluation;

namespace Dravarix.Habitus.Model.Expressions
{
    public abstract class Expression
    {
        public abstract int Count { get; }

        public abstract Expression this[int index] { get; }

        protected Expression()
        {
            // NOP
        }

    #region Methods

        public
        abstract Expression Simplify(IEvaluationContext context);

    #endregion // Methods
    }
}
