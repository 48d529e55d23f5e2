/*
 * Defines expression nodes that compute a value from the evaluation context and, in the second
 * form, from one argument expression. Simplify runs the operation, and a non-null result folds the
 * node into a Constant<R>. A null result keeps the node, so a later context can try again. Index 0
 * gives the name as a text expression and index 1 the argument, while Count counts only the
 * argument.
 */
using System;

using Dravarix.Habitus.Model.Evaluation;

namespace Dravarix.Habitus.Model.Expressions
{
    internal class ContextualOperation<R> : Expression
        where R : struct
    {
        private string Name { get; }

        private Func<IEvaluationContext, R?> Operation { get; }

        public override int Count => 0;

        public override Expression this[int index] =>
            index == 0 ? ExpressionFactory.Text(Name) :
                throw new IndexOutOfRangeException();

        internal
        ContextualOperation(
            string name,
            Func<IEvaluationContext, R?> operation)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Operation = operation ?? throw new ArgumentNullException(nameof(operation));
        }

        public override
        Expression Simplify(IEvaluationContext context)
        {
            // The operation runs on every call, and a null result leaves this node in place.
            if (Operation(context) is R result)
            {
                return new Constant<R>(result);
            }
            else
            {
                return this;
            }
        }

        public override
        string ToString() => "(" + Name + ")";
    }

    internal class ContextualOperation<A1, R> : Expression
        where R : struct
    {
        private string Name { get; }

        public Expression Arg1 { get; }

        private Func<IEvaluationContext, A1, R?> Operation { get; }

        public override int Count => 1;

        public override Expression this[int index] =>
            index switch
            {
                0 => ExpressionFactory.Text(Name),
                1 => Arg1,
                _ => throw new IndexOutOfRangeException()
            };

        internal
        ContextualOperation(
            string name,
            Expression arg1,
            Func<IEvaluationContext, A1, R?> operation)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Arg1 = arg1 ?? throw new ArgumentNullException(nameof(arg1));
            Operation = operation ?? throw new ArgumentNullException(nameof(operation));
        }

        public override
        Expression Simplify(IEvaluationContext context)
        {
            // The argument is simplified first, and the operation runs only if it becomes a
            // Constant of exactly A1, so a Constant<int> where A1 is double stays unfolded.
            Expression a1 = Arg1.Simplify(context);

            if (a1 is Constant<A1> const1 &&
                Operation(context, const1.Value) is R result)
            {
                return new Constant<R>(result);
            }
            else if (a1 == Arg1)
            {
                // Expression defines no == operator, so this is a reference check, and an
                // unchanged argument returns this without allocating.
                return this;
            }
            else
            {
                // A changed argument that still isn't a usable constant is kept in a new node,
                // which preserves the partial simplification.
                return new ContextualOperation<A1, R>(Name, a1, Operation);
            }
        }

        public override
        string ToString() => $"({Name} {Arg1})";
    }
}
