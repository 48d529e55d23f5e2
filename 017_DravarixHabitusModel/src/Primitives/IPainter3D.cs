using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;

namespace Dravarix.Habitus.Model.Primitives
{
    /// <summary>
    /// Receives the primitives of a construction. Nested frames and solid differences are opened
    /// through subpainters that the caller disposes to close them.
    /// </summary>
    public interface IPainter3D
    {
        /// <summary>
        /// Gets or sets the current drawing level, the highest being the best.
        /// </summary>
        int DrawingLevel { get; set; }

        /// <summary>
        /// Gets or sets name of the current color to be used.
        /// </summary>
        /// <remarks>
        /// If null or empty then applies the default color.
        /// </remarks>
        string ColorName { get; set; }

        /// <summary>
        /// Gets or sets the current surface map catalog name.
        /// </summary>
        string SurfaceMapName { get; set; }

        /// <summary>
        /// Gets or sets the current found construction name.
        /// </summary>
        /// <remarks>
        /// This is only for identification during debugging, 
        /// the painter should normally ignore this information.
        /// </remarks>
        string CurrentConstructionName { get; set; }

        /// <summary>
        /// Logs a failure in evaluating the properties of the primitive,
        /// and may log more detailed information if some level is met.
        /// </summary>
        /// <remarks>
        /// The detail level is defined by <see cref="DrawingLevel"/>.
        /// </remarks>
        /// <param name="source"></param>
        void LogEvaluationFailure(AnyPrimitive source);

        /// <summary>
        /// Skips the given primitive and optionally writes a placeholder.
        /// </summary>
        /// <remarks>
        /// The detail level is defined by <see cref="DrawingLevel"/>.
        /// </remarks>
        /// <param name="source"></param>
        void SkipPrimitive(AnyPrimitive source);

        /// <summary>
        /// Simple solids are placed in the coordinate frame of the current group.
        /// </summary>
        void AddCuboid(CuboidData data);
        void AddCylinder(CylinderData data);
        void AddDish(DishData data);
        void AddPyramid(PyramidData data);
        void AddSnout(SnoutData data);

        void AddRectangularTorus(RectangularTorusData data);
        void AddCircularTorus(CircularTorusData data);

        void AddExtrusion(ExtrusionData data);
        void AddRevolution(RevolutionData data);

        /// <summary>
        /// Primitives swept along a path take the spine as a separate argument next to their own
        /// data.
        /// </summary>
        void AddBoxing(Spine spine, BoxingData data);
        void AddTubing(Spine spine, TubingData data);
        void AddRectangleAlongSpine(Spine spine, RectangleForSpineData data);
        void AddAnnulusAlongSpine(Spine spine, AnnulusForSpineData data);
        void AddProfileAlongSpine(Spine spine, ProfileForSpineData data);

        /// <summary>
        /// Begins subpainter for constructing a difference of three dimensional solids.
        /// </summary>
        /// <returns>Subpainter for adding the entities.</returns>
        /// <example>
        /// <code>
        /// using(var subpainter = painter.BeginDifference())
        /// {
        ///     subpainter.AddCuboid(myCuboid);
        ///     subpainter.AddCuboid(myHole);
        /// }
        /// </code>
        /// </example>
        ISubPainter3D BeginDifference();

        /// <summary>
        /// Begins subpainter for adding entities in the coordinate frame given.
        /// </summary>
        /// <param name="anchor"></param>
        /// <returns>Subpainter for adding the entities.</returns>
        /// <example>
        /// <code>
        /// using(var subpainter = painter.BeginGroup(myFrame))
        /// {
        ///     subpainter.AddCuboid(myCuboid);
        ///     subpainter.AddCuboid(myHole);
        /// }
        /// </code>
        /// </example>
        ISubPainter3D BeginGroup(Anchor anchor);
    }
}
