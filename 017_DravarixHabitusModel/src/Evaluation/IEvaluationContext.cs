using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Expressions;
using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Model.Evaluation
{
    /// <summary>
    /// Context given to functions evaluating data fields.
    /// </summary>
    public interface IEvaluationContext
    {
        /// <summary>
        /// Called by the <see cref="Expression"/> evaluator, when 
        /// the number that is given to a real number -> integer conversion function
        /// is not an integer or it is out of integer range.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="value"></param>
        void IntegerConversionError(Expression source, double value);

        /// <summary>
        /// Called by the <see cref="Expression"/> evaluator, when
        /// recursion is detected during real valuation.
        /// </summary>
        /// <param name="source"></param>
        void RecursiveDataEvaluationWarning(Expression source);

        /// <summary>
        /// A timestamp that identifies the current state of the context for caching purposes.
        /// </summary>
        /// <remarks>
        /// Whenever any of the data that is accessible via this context is changed,
        /// the stamp must be increased.
        /// </remarks>
        int CacheTimeStamp { get; }

        /// <summary>
        /// Gets angle parameter of the construction apply.
        /// </summary>
        double? DesignAngle { get; }

        /// <summary>
        /// Gets height parameter of the construction apply.
        /// </summary>
        double? DesignHeight { get; }

        /// <summary>
        /// Gets radius parameter of the construction apply.
        /// </summary>
        double? DesignRadius { get; }

        /// <summary>
        /// Gets the spine that the construction is applied on, or <c>null</c>
        /// </summary>
        Spine DesignSpine { get; }

        /// <summary>
        /// Gets a spine-sized design parameter.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>The design parameter, or <c>null</c> if not set.</returns>
        double? TryGetDesignParameterAt(int index);

        /// <summary>
        /// Gets a catalog-sized parameter.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>The catalog's parameter, or <c>null</c> if not set.</returns>
        double? TryGetCatalogParameterAt(int index);

        /// <summary>
        /// Gets a real data field by name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns>
        /// The data field, or <c>null</c> if not found.
        /// </returns>
        DataField<double> TryGetRealDataField(string name);

        /// <summary>
        /// Gets the position data field of a point by index.
        /// </summary>
        /// <returns></returns>
        DataField<Point3D> TryGetPointPosition(int index);

        /// <summary>
        /// Gets the direction data field of a point by index.
        /// </summary>
        /// <returns></returns>
        DataField<Vector3D> TryGetPointDirection(int index);
    }
}
