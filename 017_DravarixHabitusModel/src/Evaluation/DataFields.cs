using Dravarix.Habitus.Model.Expressions;

namespace Dravarix.Habitus.Model.Evaluation
{
    internal static class DataFields
    {
        /// <summary>
        /// Makes a constant data field.
        /// </summary>
        /// <typeparam name="T">The type of value to wrap good for data field.</typeparam>
        /// <param name="value">The value to be wrapped into a field.</param>
        /// <returns>Creates an instance of data field with a given constant value.</returns>
        public static DataField<T> Const<T>(T value)
        {
            return new DataField<T>(new Constant<T>(value));
        }
    }
}
