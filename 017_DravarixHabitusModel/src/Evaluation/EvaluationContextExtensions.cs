using System.Windows.Media.Media3D;
using Dravarix.Habitus.Model.Expressions;

namespace Dravarix.Habitus.Model.Evaluation
{
    /// <summary>
    /// Extension methods for EvaluationContext.
    /// </summary>
    internal static class EvaluationContextExtensions
    {
        /// <summary>
        /// Attempts to get a value of a real data field and return deafult if not found.
        /// </summary>
        /// <param name="context">A valid evaluation context instance.</param>
        /// <param name="name">I data field name.</param>
        /// <returns>Resulting value or null if not found.</returns>
        /// <exception cref="System.ArgumentNullException">Null <paramref name="context"/>.</exception>
        internal static double? TryGetRealData(this IEvaluationContext context, string name)
        {
            var field = context.TryGetRealDataField(name);
            if (field == null)
                return null;
            else
                return field.EvaluateToOptional(context);
        }

        /// <summary>
        /// Attempts to resove a position data field value and return deafult if not found.
        /// </summary>
        /// <param name="context">A valid evaluation context instance.</param>
        /// <param name="index">Field's name.</param>
        /// <returns>Resulting value or null if not found.</returns>
        /// <exception cref="System.ArgumentNullException">Null <paramref name="context"/>.</exception>
        internal static Point3D? TryGetPointPositionValue(this IEvaluationContext context, int index)
        {
            var field = context.TryGetPointPosition(index);
            if (field == null)
                return null;
            else
                return field.EvaluateToOptional(context);
        }

        /// <summary>
        /// Attempts to resove a direction data field value and return deafult if not found.
        /// </summary>
        /// <param name="context">A valid evaluation context instance.</param>
        /// <param name="index">Field's name.</param>
        /// <returns>Resulting value or null if not found.</returns>
        /// <exception cref="System.ArgumentNullException">Null <paramref name="context"/>.</exception>
        internal static Vector3D? TryGetPointDirectionValue(this IEvaluationContext context, int index)
        {
            var field = context.TryGetPointDirection(index);
            if (field == null)
                return null;
            else
                return field.EvaluateToOptional(context);
        }

        /// <summary>
        /// Evaluates a data field to a nullable.
        /// </summary>
        /// <typeparam name="T">Value type.</typeparam>
        /// <param name="field">A field to retreir value from.</param>
        /// <param name="context">A valid evaluation context instance.</param>
        /// <returns>Resulting value or null if not found.</returns>
        internal static T? EvaluateToOptional<T>(this DataField<T> field, IEvaluationContext context)
            where T : struct
        {
            if (field.Evaluate(context, out T value))
                return value;
            else
                return null;
        }

        /// <summary>
        /// Gets a data field corresponting to standard design data parameter or null.
        /// </summary>
        /// <param name="context">Evaluation context to search in.</param>
        /// <param name="name">The design variable name, e.g. "angle".</param>
        /// <returns>A corresponding data field or null.</returns>
        public static DataField<double> GetDesignData(this IEvaluationContext context, string name)
        {
            if (context == null)
                throw new System.ArgumentNullException(nameof(context));

            double? value = null;
            switch (name)
            {
                case EvaluationContext.DesignDataAngle:
                    value = context.DesignAngle;
                    break;
                case EvaluationContext.DesignDataHeight:
                    value = context.DesignHeight;
                    break;
                case EvaluationContext.DesignDataRadius:
                    value = context.DesignRadius;
                    break;
            }
            if (value == null)
                return null;
            else
                return new DataField<double>(new Constant<double>(value.Value));
        }

    }
}
