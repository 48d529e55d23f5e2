using Dravarix.Habitus.Model.Expressions;
using System;
using System.Linq;

namespace Dravarix.Habitus.Model.Evaluation
{
    /// <summary>
    /// A cache-enabled DataField.
    /// </summary>
    internal class CachingDataField<T> : DataField<T> 
    {
        /// <summary>
        /// Creates an instance from expression.
        /// </summary>
        /// <param name="expression">The underlying expression.</param>
        public CachingDataField(Expression expression) 
            : base(expression)
        {
            this.CachedTimeStamp = -1;
        }

        /// <summary>
        /// Gets the cached value of the data field.
        /// </summary>
        public T CachedValue { get; private set; }

        /// <summary>
        /// Gets a cached time stamp for CachedValue. 
        /// </summary>
        public int CachedTimeStamp { get; private set;  }

        /// <summary>
        /// Resolves field's value.
        /// </summary>
        /// <param name="context">An expression evaluation context instance.</param>
        /// <param name="source">Expression responsible for evaluation for error reporting purposes.</param>
        /// <param name="value">A place to write out resolved value or null if failed.</param>
        /// <returns>true if successful, false if the field requests recursive evaluation.</returns>
        /// <exception cref="System.ArgumentNullException">Null <paramref name="context"/>.</exception>
        public override bool Evaluate(IEvaluationContext context, Expression source, out T value)
        {
            if (this.CachedTimeStamp < context.CacheTimeStamp || this.CachedTimeStamp == -1 || this.IsRunning)
            {
                bool result = base.Evaluate(context, source, out value);
                if (result)
                {
                    this.CachedValue = value;
                    this.CachedTimeStamp = context.CacheTimeStamp;
                }
                return result;
            }
            else
            {
                value = this.CachedValue;
                return true;
            }
        }

        public override string ToString()
        {
            return $"{{ value[{this.CachedTimeStamp}]={this.CachedValue} {base.ToString()} }}";
        }
    }
}
