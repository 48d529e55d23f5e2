using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Primitives;
using Dravarix.Habitus.Model.Util;

namespace Dravarix.Habitus.Model.Catalogs
{
    /// <summary>
    /// A construction which is a part of a catamlog.
    /// </summary>
    public class ConstructionPart : Construction
    {
        #region Template related

        /// <summary>
        /// Catalog item which this construction is based on.
        /// </summary>
        public CatalogItem Template { get; set; }

        #endregion

        #region Construction Apply parameters

        /// <summary>
        /// Sparse array of construction apply parameters.
        /// </summary>
        public SparseArray<double> DesignParameters;

        /// <summary>
        /// Angle between the apply edges, in degrees.
        /// </summary>
        [System.ComponentModel.DefaultValue(90.0)]
        public double DesignAngle { get; set; }

        /// <summary>
        /// Height parameter of the apply
        /// </summary>
        [System.ComponentModel.DefaultValue(100.0)]
        public double DesignHeight { get; set; }

        /// <summary>
        /// Radius turn parameter of the apply.
        /// </summary>
        [System.ComponentModel.DefaultValue(225.0)]
        public double DesignRadius { get; set; }

        /// <summary>
        /// Optional: spine curve entered graphically.
        /// </summary>
        public Spine DesignSpine { get; set; }

        #endregion

        public ConstructionPart() : base()
        {
            this.Template = null;
            // DesignParameters is a public field, not a property, so callers can replace it
            // outright; CreateContext passes on whatever array is current.
            this.DesignParameters = new SparseArray<double>(1);
            // These values match the DefaultValue attributes above; the two must be kept in step,
            // or anything that relies on the attributes will misjudge which values are defaults.
            this.DesignAngle = 90;
            this.DesignHeight = 100;
            this.DesignRadius = 225;
            this.DesignSpine = null;
        }

        /// <summary>
        /// Creates a new <see cref="EvaluationContext"/>,
        /// taking the datasets from the <see cref="Template"/>,
        /// and the apply parameters from this construction.
        /// </summary>
        /// <returns></returns>
        public EvaluationContext CreateContext()
        {
            var context = new EvaluationContext();
            // With no template, only the design values are given to the context, and the dataset,
            // pointset and catalog parameters stay unset.
            if (this.Template != null)
            {
                context.SetDataset(this.Template.Dataset);
                context.SetPointset(this.Template.Pointset);
                context.SetCatalogParameters(this.Template.Parameters);
            }
            context.SetDesignParameters(this.DesignParameters);
            context.DesignAngle = this.DesignAngle;
            context.DesignHeight = this.DesignHeight;
            context.DesignRadius = this.DesignRadius;
            context.DesignSpine = this.DesignSpine;
            return context;
        }

        protected override void PaintLocal(IPainter3D painter)
        {
            // With no template or no geometry nothing is drawn, and the painter's surface map name
            // is left untouched.
            if (this.Template == null || this.Template.Geometry == null)
                return;

            // A fresh context is built on every paint, so changes to the design values show up the
            // next time this is painted.
            var context = this.CreateContext();

            // Only a non-empty template map name replaces the painter's current one; otherwise the
            // name inherited from the enclosing painter stays in effect.
            bool updateSurfaceMapName = !string.IsNullOrEmpty(this.Template.SurfaceMapName);

            string oldSurfaceMapName = null;
            if (updateSurfaceMapName)
            {
                oldSurfaceMapName = painter.SurfaceMapName;
                painter.SurfaceMapName = this.Template.SurfaceMapName;
            }

            foreach (var primitive in this.Template.Geometry)
                primitive.Paint(context, painter);

            // Restores the previous map name so that sibling constructions painted later are not
            // affected. Because there is no try/finally, an exception thrown while painting a
            // primitive skips this restore.
            if (updateSurfaceMapName)
                painter.SurfaceMapName = oldSurfaceMapName;
        }
    }
}
