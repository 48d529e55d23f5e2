using Dravarix.Habitus.Model.Expressions;
using System;
using System.Linq;

namespace Dravarix.Habitus.Model.Evaluation
{
    /// <summary>
    /// DataField is a generalized resolver of translator data fields that underlie RealTermExpression and SpatialTermExpression.
    /// </summary>
    /// <typeparam name="T">The type of data held by the field.</typeparam>
    public class DataField<T> 
    {
        /// <summary>
        /// Recurrent evaluation flag.
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// No implicit instances
        /// </summary>
        private DataField()
        {           
        }

        /// <summary>
        /// Creates an instance from expression.
        /// </summary>
        /// <param name="expression">The underlaying expression.</param>
        public DataField(Expression expression)
        {
            this.Expression = expression ?? throw new System.ArgumentNullException(nameof(expression));
            this.IsRunning = false;
        }

        /// <summary>
        /// The underlying expression instance.
        /// </summary>
        public Expression Expression { get; private set; }

        /// <summary>
        /// Resolves field's value.
        /// </summary>
        /// <param name="context">An expression evaluation context instance.</param>
        /// <param name="value">A place to write out resolved value or null if failed.</param>
        /// <returns>true if successful, false if the field requests recursive evaluation.</returns>
        /// <exception cref="System.ArgumentNullException">Null <paramref name="context"/>.</exception>
        public bool Evaluate(IEvaluationContext context, out T value)
        {
            return this.Evaluate(context, null, out value);
        }

        /// <summary>
        /// Resolves field's value.
        /// </summary>
        /// <param name="context">An expression evaluation context instance.</param>
        /// <param name="source">Expression responsible for evaluation for error reporting purposes.</param>
        /// <param name="value">A place to write out resolved value or default if failed.</param>
        /// <returns>true if successful, false if the field requests recursive evaluation.</returns>
        /// <exception cref="System.ArgumentNullException">Null <paramref name="context"/>.</exception>
        public virtual bool Evaluate(IEvaluationContext context, Expression source, out T value)
        {
            if (this.IsRunning)
            {
                context.RecursiveDataEvaluationWarning(source);
                value = default(T);
                return false;
            }
            else
            {
                try
                {
                    this.IsRunning = true;
                    if (this.Expression.Simplify(context) is Constant<T> constant)
                    {
                        value = constant.Value;
                        return true;
                    }
                }
                finally
                {
                    this.IsRunning = false;
                }
                value = default(T);
                return false;
            }
        }

        public override string ToString()
        {
            return (this.IsRunning ? "(running...) expr=" : "expr=") + this.Expression?.ToString();
        }

    }
}
