using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Expressions;

namespace Dravarix.Habitus.Model.Evaluation
{
    public class EvaluationContext : IEvaluationContext
    {
        /// <summary>
        /// Design data name.
        /// </summary>
        public const string DesignDataAngle = "angle";

        /// <summary>
        /// Design data name.
        /// </summary>
        public const string DesignDataHeight = "height";

        /// <summary>
        /// Design data name.
        /// </summary>
        public const string DesignDataRadius = "radius";

        /// <summary>
        /// Angle data
        /// </summary>
        private double? DesignAngleField;

        /// <summary>
        /// Height data
        /// </summary>
        private double? DesignHeightField;

        /// <summary>
        /// Radius data
        /// </summary>
        private double? DesignRadiusField;

        /// <summary>
        /// See comments in IEvaluationContext interface..
        /// </summary>
        public int CacheTimeStamp { get; private set; }

        /// <summary>
        /// Default constructor makes empty data.
        /// </summary>
        public EvaluationContext()
        {
            this.DesignParameters = new Dictionary<int, double>();
            this.CatalogParameters = new Dictionary<int, double>();
            this.Dataset = new Dictionary<string, CachingDataField<double>>();
            this.PointPositions = new Dictionary<int, CachingDataField<Point3D>>();
            this.PointDirections = new Dictionary<int, CachingDataField<Vector3D>>();
        }

        /// <summary>
        /// More specific getter from the base class (unreferenced arguments).
        /// </summary>
        public virtual double? DesignAngle
        {
            get { return this.DesignAngleField; }
            set { this.DesignAngleField = value; ++this.CacheTimeStamp; }
        }

        /// <summary>
        /// More specific getter from the base class (unreferenced arguments).
        /// </summary>
        public virtual double? DesignHeight
        {
            get { return this.DesignHeightField; }
            set { this.DesignHeightField = value; ++this.CacheTimeStamp; }
        }

        /// <summary>
        /// More specific getter from the base class (unreferenced arguments).
        /// </summary>
        public virtual double? DesignRadius
        {
            get { return this.DesignRadiusField; }
            set { this.DesignRadiusField = value; ++this.CacheTimeStamp; }
        }

        /// <summary>
        /// Gets design parameters as arguments to catalog geometry function.
        /// </summary>
        private IDictionary<int, double> DesignParameters { get; set; }

        /// <summary>
        /// Gets catalog parameters as arguments to surface map functions.
        /// </summary>
        private IDictionary<int, double> CatalogParameters { get; set; }

        /// <summary>
        /// See comments in IEvaluationContext interface. 
        /// </summary>
        public virtual Spine DesignSpine { get; set; }

        /// <summary>
        /// Gets a dataset (see EvaluationContext).
        /// </summary>
        private IDictionary<string, CachingDataField<double>> Dataset { get; set; }

        /// <summary>
        /// Gets positions of the point data set (see EvaluationContext).
        /// </summary>
        private IDictionary<int, CachingDataField<Point3D>> PointPositions { get; set; }

        /// <summary>
        /// Gets directions in the point data set (see EvaluationContext).
        /// </summary>
        private IDictionary<int, CachingDataField<Vector3D>> PointDirections { get; set; }

        /// <summary>
        /// Gets a read-only enumeration of data fields for debug purposes.
        /// Please, do not use for other purposes.
        /// </summary>
        public IEnumerable<KeyValuePair<string, DataField<double>>> DebugEnumDataset
        {
            get
            {
                return this.Dataset.AsEnumerable().Select(kv => new KeyValuePair<string, DataField<double>>(kv.Key, kv.Value));
            }
        }

        /// <summary>
        /// Gets a read-only enumeration of point sdata fields for debug purposes.
        /// Please, do not use for other purposes.
        /// </summary>
        public IEnumerable<KeyValuePair<int, PointDefinition>> DebugEnumPointset
        {
            get
            {
                return this.PointPositions.Keys.Select(index => new KeyValuePair<int, PointDefinition>(index,
                                             new PointDefinition(this.PointPositions[index].Expression,
                                             this.PointDirections[index].Expression)));
            }
        }


        /// <summary>
        /// Sets design parameters.
        /// </summary>
        /// <param name="values">1-based arguments to catalog geometry funtion.</param>
        public void SetDesignParameters(IEnumerable<double> values)
        {
            this.DesignParameters.Clear();
            int index = 1;
            foreach (var value in values)
                this.DesignParameters.Add(index++, value);
            ++this.CacheTimeStamp;
        }

        /// <summary>
        /// Sets design parameters.
        /// </summary>
        /// <param name="values">1-based arguments to catalog geometry function.</param>
        public void SetDesignParameters(IDictionary<int, double> values)
        {
            this.DesignParameters = new Dictionary<int, double>(values);
            ++this.CacheTimeStamp;
        }

        /// <summary>
        /// Evaluates design data fileds that have design param(n) with constant fallback alternative to dictionary.
        /// </summary>
        public IDictionary<int, double> EvaluateDefaultDesignParameters()
        {
            var result = new Dictionary<int, double>();
            foreach (var f in this.Dataset.Values)
            {
                if (f.Expression.IsGetOrFallback(out Expression getExpr, out Expression fallbackExpr)
                    && getExpr.IsDesignParameter(out int index))
                {
                    DataField<double> df = new DataField<double>(fallbackExpr);
                    if (df.Evaluate(this, out double value))
                        result[index] = value;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets catalog arguments disregarding the previously set values.
        /// </summary>
        /// <param name="values">List of values in natural order.</param>
        public void SetCatalogParameters(IEnumerable<double> values)
        {
            this.CatalogParameters.Clear();
            int index = 1;
            foreach (var value in values)
                this.CatalogParameters.Add(index++, value);
            ++this.CacheTimeStamp;
        }

        /// <summary>
        /// Sets catalog arguments overriding the previously set ones.
        /// </summary>
        /// <param name="values">Collection of pairs index-value.</param>
        public void SetCatalogParameters(IDictionary<int, double> values)
        {
            this.CatalogParameters = new Dictionary<int, double>(values);
            ++this.CacheTimeStamp;
        }

        /// <summary>
        /// Sets the dataset disregarding the previously set values.
        /// </summary>
        /// <param name="fields">Name-value collection of data fields.</param>
        public void SetDataset(IDictionary<string, DataField<double>> fields)
        {
            this.Dataset.Clear();
            if (fields != null)
            {
                foreach (var kv in fields)
                {
                    this.Dataset[kv.Key] = new CachingDataField<double>(kv.Value.Expression);
                }
            }
            ++this.CacheTimeStamp;
        }

        /// <summary>
        /// Sets the pointset disregarding the previously set values.
        /// </summary>
        /// <param name="points">Name-point collection of one-based pointset.</param>
        public void SetPointset(IDictionary<int, PointDefinition> points)
        {
            this.PointPositions.Clear();
            this.PointDirections.Clear();
            if (points != null)
            {
                foreach (var kv in points)
                {
                    this.PointPositions[kv.Key] = new CachingDataField<Point3D>(kv.Value.Position.Expression);
                    this.PointDirections[kv.Key] = new CachingDataField<Vector3D>(kv.Value.Direction.Expression);
                }
            }
            ++this.CacheTimeStamp;
        }


        /// <summary>
        /// See comments in IEvaluationContext interface. 
        /// </summary>
        public virtual double? TryGetDesignParameterAt(int index)
        {
            if (this.DesignParameters.TryGetValue(index, out double value))
                return value;
            else
                return null;
        }

        /// <summary>
        /// See comments in IEvaluationContext interface. 
        /// </summary>
        public virtual double? TryGetCatalogParameterAt(int index)
        {
            if (this.CatalogParameters.TryGetValue(index, out double value))
                return value;
            else
                return null;
        }

        /// <summary>
        /// Attempts to find a field value by name in the dataset and return null if not found.
        /// </summary>
        /// <param name="name">Field name.</param>
        /// <returns>Data field instance or null.</returns>
        public DataField<double> TryGetRealDataField(string name)
        {
            if (this.Dataset.TryGetValue(name, out CachingDataField<double> fv))
                return fv;
            return null;
        }

        /// <summary>
        /// Gets position field value by index and return null if not found.
        /// </summary>
        /// <param name="index">Field index.</param>
        /// <returns>The position field or null.</returns>
        public DataField<Point3D> TryGetPointPosition(int index)
        {
            if (this.PointPositions.TryGetValue(index, out CachingDataField<Point3D> v))
                return v;
            return null;
        }

        /// <summary>
        /// Gets direction field value by index and return null if not found.
        /// </summary>
        /// <param name="index">Field index.</param>
        /// <returns>The direction field or null.</returns>
        public DataField<Vector3D> TryGetPointDirection(int index)
        {
            if (this.PointDirections.TryGetValue(index, out CachingDataField<Vector3D> v))
                return v;
            return null;
        }

        /// <summary>
        /// A default implementation that writes to console.
        /// </summary>
        /// <param name="s">Error message.</param>
        public virtual void ErrorMessage(string s)
        {
            Console.WriteLine(s);
        }


        /// <summary>
        /// See comments in IEvaluationContext interface.
        /// </summary>
        public virtual void IntegerConversionError(Expression source, double value)
        {
            this.ErrorMessage(string.Format("Integer expected but got {0} at {1}", value, source));
        }

        /// <summary>
        /// See comments in IEvaluationContext interface.
        /// </summary>
        public virtual void RecursiveDataEvaluationWarning(Expression source)
        {
            this.ErrorMessage(string.Format("Recursive evaluation of {0}", source));
        }

    }
}
