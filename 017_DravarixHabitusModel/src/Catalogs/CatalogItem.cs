using Dravarix.Habitus.Model.Expressions;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Util;
using System;
using System.Collections.Generic;
using Dravarix.Habitus.Model.Primitives;
using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Model.Catalogs
{
    public class CatalogItem
    {
        /// <summary>
        /// Construces an unique catalog item name.
        /// </summary>
        private static long NextID = 10000;

        /// <summary>
        /// Default parameter values.
        /// </summary>
        private SparseArray<double> ParametersField;

        /// <summary>
        /// A catalog item instance does not mean a network instance.
        /// </summary>
        public CatalogItem()
        {
            this.Name = GenerateNextUniqueName();
            this.SurfaceMapName = "";
            this.Dataset = new Dictionary<string, DataField<double>>();
            this.Pointset = new Dictionary<int, PointDefinition>();
            this.Geometry = new List<AnyPrimitive>();
            this.Parameters = new SparseArray<double>(1);
        }

        /// <summary>
        /// A unique catalog entry name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Georeferencing flavour. If empty, surface mapper not used in evaluation.
        /// </summary>
        public string SurfaceMapName { get; set; }

        /// <summary>
        /// Field name-expression one-based collection.
        /// </summary>
        public IDictionary<string, DataField<double>> Dataset { get; set; }

        /// <summary>
        /// Label index - position-direction expression pair one-based collection.
        /// </summary>
        public IDictionary<int, PointDefinition> Pointset { get; set; }

        /// <summary>
        /// Symbolic geometry of the network in world coordinates nased on this definition.
        /// </summary>
        public IList<AnyPrimitive> Geometry { get; set; }

        /// <summary>
        /// Gets or sets parameter to initiakize the context with.
        /// </summary>
        public SparseArray<double> Parameters
        {
            get { return this.ParametersField; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                if (value.MinIndex != 1)
                    throw new ArgumentException("1-based array expected", nameof(value));
                this.ParametersField = value;
            }
        }

        /// <summary>
        /// Creates an evaluation context initialized with this item's dataset, pointset and parameters.
        /// </summary>
        /// <returns>A new evaluation context.</returns>
        public EvaluationContext CreateContext() {
            var context = new EvaluationContext();
            context.SetDataset(this.Dataset);
            context.SetPointset(this.Pointset);
            context.SetCatalogParameters((IDictionary<int, double>)this.Parameters);
            return context;
        }

        /// <summary>
        /// Constructs a next unique name.
        /// </summary>
        /// <returns>Unique name.</returns>
        private static string GenerateNextUniqueName()
        {
            System.Threading.Interlocked.Increment(ref NextID);
            return "spref-" + NextID.ToString();
        }
    }
}
