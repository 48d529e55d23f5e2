/*
 * Holds a fixed value as a leaf expression whose Simplify returns the same instance.
 */
using System;

using Dravarix.Habitus.Model.Evaluation;

namespace Dravarix.Habitus.Model.Expressions
{
    public class Constant<T> : Expression, IConstantExpression
    {
        public T Value { get; }

        public override int Count => 0;

        /// <summary>
        /// Index 0 yields the type argument T as a Constant&lt;Type&gt;, although Count is 0; any
        /// other index throws.
        /// </summary>
        public override Expression this[int index] =>
            index == 0 ? new Constant<Type>(typeof(T)) :
                throw new IndexOutOfRangeException();

        public
        Constant(T value)
        {
            Value = value;
        }

        public override
        Expression Simplify(IEvaluationContext context) => this;
    }
}
