using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Primitives;
using Dravarix.Habitus.Model.Expressions;
using System;

namespace Dravarix.Habitus.Model.Evaluation {
    /// <summary>
    /// Surface point definition.
    /// </summary>
    public class PointDefinition {
        /// <summary>
        /// Position on a curve.
        /// </summary>
        public DataField<System.Windows.Media.Media3D.Point3D> Position { get; }

        /// <summary>
        /// Horizontal direction to field edge from the center of BAR centerline.
        /// </summary>
        public DataField<System.Windows.Media.Media3D.Vector3D> Direction { get; }

        /// <summary>
        /// Instantiates an object.
        /// </summary>
        /// <param name="pos">Position expression of a pair.</param>
        /// <param name="dir">Direction expression of a pair.</param>
        public PointDefinition(Expression pos, Expression dir) {
            this.Position = new DataField<System.Windows.Media.Media3D.Point3D>(pos ?? throw new ArgumentNullException(nameof(pos)));
            this.Direction = new DataField<System.Windows.Media.Media3D.Vector3D>(dir ?? throw new ArgumentNullException(nameof(dir)));
        }
    }
}
