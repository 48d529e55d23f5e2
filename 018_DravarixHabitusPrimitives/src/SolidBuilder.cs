using Dravarix.Habitus.Csg;
using Dravarix.Habitus.Geometry;
using System;
using System.Linq;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Model.Primitives;

namespace Dravarix.Habitus.Primitives
{
    /// <summary>
    /// Builds CSG solids from primitive descriptors.
    /// Solids are centered at the local origin of a coordinate system that is
    /// defined by the <see cref="WorldTransform"/>.
    /// </summary>
    public class SolidBuilder
    {
        /// <summary>
        /// Matrix that transforms the coordinates of each solid to their
        /// corresponding world coordinates in 3D space.
        /// </summary>
        public Matrix3D WorldTransform
        {
            get { return this.WorldTransformField; }
            set { this.WorldTransformField = value; }
        }

        private Matrix3D WorldTransformField;

        /// <summary>
        /// <para>Maximum error in angle (in degrees) between a polygon approximating
        /// the shape of a primitive and the ideal shape of the primitive.
        /// </para>
        /// <para>Set AngleTolerance inside (0, 180).</para>
        /// </summary>
        public double AngleTolerance
        {
            get { return AngleToleranceField; }
            set
            {
                if (value <= 0 || value >= 180)
                    throw new ArgumentOutOfRangeException("value");
                AngleToleranceField = value;
            }
        }
        private Double AngleToleranceField = 5;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolidBuilder"/> class
        /// without a world transform.
        /// </summary>
        public SolidBuilder()
        {
            this.WorldTransform = Matrix3D.Identity;
            this.AngleToleranceField = 5; // Habitus default
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolidBuilder"/> class
        /// with the world transform and angle tolerance from another
        /// <see cref="SolidBuilder"/>
        /// </summary>
        /// <param name="other">The other <see cref="SolidBuilder"/> whose parameters
        /// to use.</param>
        public SolidBuilder(SolidBuilder other)
        {
            this.WorldTransform = other.WorldTransform;
            this.AngleToleranceField = other.AngleTolerance;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolidBuilder"/> class
        /// by adding a transform to the world transform of another
        /// <see cref="SolidBuilder"/>.
        /// </summary>
        /// <param name="other">The other <see cref="SolidBuilder"/>,
        /// whose world transform becomes the basis for this one
        /// </param>
        /// <param name="localAnchor">
        /// The anchor defining the additional transform.
        /// </param>
        public SolidBuilder(SolidBuilder other, Anchor localAnchor)
            : this(other)
        {
            this.WorldTransformField.Prepend(localAnchor.Matrix);
        }

        /// <summary>
        /// Adds a transform to the world transform and returns an object that
        /// automatically strips the transform off when disposed.
        /// </summary>
        /// <param name="localAnchor">
        /// The anchor defining the additional transform.
        /// </param>
        public AutoResetMatrix TransformBy(Anchor localAnchor)
        {
            var ret = new AutoResetMatrix(this);
            this.WorldTransformField.Prepend(localAnchor.Matrix);
            return ret;
        }

        /// <summary>
        /// Automatically resets the <see cref="WorldTransform"/> matrix when
        /// disposed.
        /// </summary>
        public sealed class AutoResetMatrix : IDisposable
        {
            private readonly SolidBuilder Builder;
            private readonly Matrix3D OldMatrix;

            internal AutoResetMatrix(SolidBuilder builder)
            {
                if (builder == null)
                    throw new ArgumentNullException("builder");
                this.Builder = builder;
                this.OldMatrix = builder.WorldTransform;
            }

            /// <summary>
            /// Disables the effect of the transform.
            /// </summary>
            public void Dispose()
            {
                this.Builder.WorldTransform = this.OldMatrix;
            }
        }

        /// <summary>
        /// Makes a cube solid.
        /// </summary>
        /// <param name="center">The center of the cube.</param>
        /// <param name="len">The side length of all cube sides.</param>
        public Solid Cube(Point3D center, double len)
        {
            return Cube(center, len, len, len);
        }

        /// <summary>
        /// Makes a cuboid solid.
        /// </summary>
        /// <param name="center">The center of the cuboid.</param>
        /// <param name="xlen">The side length in the X direction.</param>
        /// <param name="ylen">The side length in the Y direction.</param>
        /// <param name="zlen">The side length in the Z direction.</param>
        public Solid Cube(Point3D center, double xlen, double ylen, double zlen)
        {
            var csg = new Primitives.Solids.CubeBuilder(
                new Anchor(center, Orientation.Default), xlen, ylen, zlen
                ).Make();
            csg.TransformBy(this.WorldTransform);
            return csg;
        }

        /// <summary>
        /// Makes a vertical cylinder with diameter <paramref name="diameter"/> and height
        /// <paramref name="height"/>.
        /// </summary>
        /// <param name="center">The center of the cylinder.</param>
        /// <param name="diameter">The diameter of the cylinder.</param>
        /// <param name="height">The height of the cylinder</param>
        public Solid Cylinder(Point3D center, double diameter, double height)
        {
            var up = new Vector3D(0, 0, 1);
            var centerOfBase = Point3DExtensions.OffsetBy(center, up, -0.5 * height);
            return Cylinder(new CylinderData(centerOfBase, up, height, diameter));
        }

        public Solid Cuboid(CuboidData data)
        {
            if (!data.HasVolume)
                return new Solid(null);
            var csg = new Primitives.Solids.CubeBuilder(
                new Anchor(data.Center, Orientation.Default), data.XLength, data.YLength, data.ZLength
                ).Make();
            csg.TransformBy(this.WorldTransform);
            return csg;
        }

        public Solid Cylinder(CylinderData data)
        {
            if (!data.HasVolume)
                return new Solid(null);
            var csg = Primitives.Solids.CylinderBuilder.Make(
                data, (int)Math.Ceiling(360.0 / this.AngleTolerance)
                );
            csg.TransformBy(this.WorldTransform);
            return csg;
        }

        public Solid Dish(DishData data)
        {
            if (!data.HasVolume)
                return new Solid(null);
            var csg = Primitives.Solids.DishBuilder.Make(
                data,
                (int)Math.Ceiling(360.0 / this.AngleTolerance),
                (int)Math.Ceiling(90.0 / this.AngleTolerance)
                );
            csg.TransformBy(this.WorldTransform);
            return csg;
        }

        public Solid Pyramid(PyramidData data)
        {
            if (!data.HasVolume)
                return new Solid(null);
            var csg = Primitives.Solids.PyramidBuilder.Make(data);
            csg.TransformBy(this.WorldTransform);
            return csg;
        }

        public Solid Snout(SnoutData data)
        {
            if (!data.HasVolume)
                return new Solid(null);
            var csg = Primitives.Solids.SnoutBuilder.Make(
                data,
                (int)Math.Ceiling(360.0 / this.AngleTolerance)
                );
            csg.TransformBy(this.WorldTransform);
            return csg;
        }

        public Solid RectangularTorus(RectangularTorusData data)
        {
            if (!data.HasVolume)
                return new Solid(null);
            int numSideFacesPerQuarter = (int)Math.Ceiling(
                Math.Abs(data.Arc.AngleRadians) * 180 / Math.PI / this.AngleTolerance
                );
            var ret = Primitives.Solids.TorusBuilder.Make(
                data, numSideFacesPerQuarter);
            ret.TransformBy(this.WorldTransform);
            return ret;
        }

        public Solid CircularTorus(CircularTorusData data)
        {
            if (!data.HasVolume)
                return new Solid(null);
            int numSideFacesPerQuarter = (int)Math.Ceiling(
                Math.Abs(data.Arc.AngleRadians) * 180 / Math.PI / this.AngleTolerance
                );
            int numTorusFaces = (int)Math.Ceiling(360 / this.AngleTolerance);
            var ret = Primitives.Solids.TorusBuilder.Make(
                data, numSideFacesPerQuarter, numTorusFaces);
            ret.TransformBy(this.WorldTransform);
            return ret;
        }

        public Solid Extrusion(ExtrusionData data)
        {
            if (!data.HasVolume)
                return new Solid(null);
            var csg = Primitives.Solids.ExtrusionBuilder.Make(
                data,
                this.AngleTolerance
                );
            csg.TransformBy(this.WorldTransform);
            return csg;
        }

        public Solid Revolution(RevolutionData data)
        {
            if (!data.HasVolume)
                return new Solid(null);
            var ret = Primitives.Solids.TorusBuilder.Make(
                data,
                this.AngleTolerance
                );
            ret.TransformBy(this.WorldTransform);
            return ret;
        }
    }

    public class SolidPainter : IPainter3D
    {
        /// <summary>
        /// How detailed should the drawing be?
        /// </summary>
        public int DrawingLevel { get; set; } = 6;

        /// <summary>
        /// Name of the color that identifies the material for surfaces of the
        /// primitive.
        /// </summary>
        public string ColorName { get; set; }

        /// <summary>
        /// Name of the surface map that names each of the colors having a meaning
        /// on the matching construction.
        /// </summary>
        public string SurfaceMapName { get; set; }

        /// <summary>
        /// Name of the construction to which the primitive belongs.
        /// </summary>
        public string CurrentConstructionName { get; set; }

        public SolidBuilder Builder { get; }

        /// <summary>
        /// Material described by the current construction and the current color.
        /// </summary>
        public Material Material
        {
            get
            {
                var sm = this.SurfaceMap;
                return sm == null ? Surfaces.MaterialFactory.FallbackMaterial : sm.Get(ColorName).Material;
            }
        }

        /// <summary>
        /// The currently selected surface map, or <c>null</c> if that map could
        /// not be loaded, based on the current setting of the catalog and the
        /// selected construction.
        /// </summary>
        public Surfaces.SurfaceMap SurfaceMap
        {
            get { return this.SurfaceCatalog?.Get(SurfaceMapName); }
        }

        /// <summary>
        /// The surface catalog used to look up surfaces when processing
        /// primitives.
        /// </summary>
        public Surfaces.SurfaceCatalog SurfaceCatalog { get; set; }

        public class PolygonState : IEquatable<PolygonState>
        {
            public Material Material { get; }
            public string ConstructionName { get; }

            public PolygonState(Material material, string name)
            {
                this.Material = material;
                this.ConstructionName = name;
            }

            public override int GetHashCode()
            {
                return (Material?.GetHashCode() ?? 0) ^ (ConstructionName?.GetHashCode() ?? 0);
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as PolygonState);
            }

            public bool Equals(PolygonState other)
            {
                if (other == null)
                    return false;
                return ConstructionName == other.ConstructionName && Material == other.Material;
            }
        }

        public PolygonState PolygonSharedState
        {
            get
            {
                return new PolygonState(Material, CurrentConstructionName);
            }
        }

        /// <summary>
        /// The list of <see cref="Solid"/> objects being accumulated as the
        /// primitives are drawn.
        /// </summary>
        public System.Collections.Generic.IList<Solid> Solids { get; private set; }

        /// <summary>
        /// Sink for logging messages. If <c>null</c>, the message will be made
        /// to the console.
        /// </summary>
        public Action<String> Logging { get; set; }

        /// <summary>
        /// Logs a message to the <see cref="Logging"/> action, if <see cref="Logging"/>
        /// is non-null. Otherwise, the message is written to <see cref="Console"/>.
        /// </summary>
        private void Log(string message)
        {
            if (this.Logging != null)
                this.Logging(message);
            else
                Console.WriteLine(message);
        }

        public SolidPainter(SolidBuilder builder)
        {
            Builder = builder ?? throw new ArgumentNullException("builder");
            this.Solids = new System.Collections.Generic.List<Solid>();
        }

        public virtual void LogEvaluationFailure(AnyPrimitive source)
        {
            Log(string.Format("Failed to evaluate {0}", source));
            SkipPrimitive(source);
        }

        public virtual void SkipPrimitive(AnyPrimitive source)
        {
        }

        protected virtual void BeforeModification()
        {
            if (this.CurrentSub != null)
                throw new InvalidOperationException("Cannot draw to IPainter3D while a sub-group is open");
        }

        protected void AddSolid(Solid solid)
        {
            if (solid == null)
                throw new ArgumentNullException("solid");
            BeforeModification();
            this.Solids.Add(solid);
        }

        protected virtual void AddUnion(System.Collections.Generic.IEnumerable<Solid> solids)
        {
            if (solids == null)
                throw new ArgumentNullException("solids");
            BeforeModification();
            foreach (var value in solids)
            {
                this.Solids.Add(value);
            }
        }

        protected Solid ApplyPolygonSharedState(Solid solid)
        {
            solid.SetPolygonSharedState(PolygonSharedState);
            return solid;
        }

        public void AddCuboid(CuboidData data)
        {
            AddSolid(ApplyPolygonSharedState(Builder.Cuboid(data)));
        }

        public void AddCylinder(CylinderData data)
        {
            AddSolid(ApplyPolygonSharedState(Builder.Cylinder(data)));
        }

        public void AddDish(DishData data)
        {
            AddSolid(ApplyPolygonSharedState(Builder.Dish(data)));
        }

        public void AddPyramid(PyramidData data)
        {
            AddSolid(ApplyPolygonSharedState(Builder.Pyramid(data)));
        }

        public void AddSnout(SnoutData data)
        {
            AddSolid(ApplyPolygonSharedState(Builder.Snout(data)));
        }

        public void AddRectangularTorus(RectangularTorusData data)
        {
            AddSolid(ApplyPolygonSharedState(Builder.RectangularTorus(data)));
        }

        public void AddCircularTorus(CircularTorusData data)
        {
            AddSolid(ApplyPolygonSharedState(Builder.CircularTorus(data)));
        }

        public void AddExtrusion(ExtrusionData data)
        {
            AddSolid(ApplyPolygonSharedState(Builder.Extrusion(data)));
        }

        public void AddRevolution(RevolutionData data)
        {
            AddSolid(ApplyPolygonSharedState(Builder.Revolution(data)));
        }

        public void AddBoxing(Geometry.Curves.Spine spine, BoxingData data)
        {
            AddRectangleAlongSpine(spine, data.ToRectangleForSpineData());
        }

        public void AddTubing(Geometry.Curves.Spine spine, TubingData data)
        {
            AddProfileAlongSpine(spine, data.ToProfileForSpineData());
        }

        public void AddRectangleAlongSpine(Geometry.Curves.Spine spine, RectangleForSpineData data)
        {
            AddProfileAlongSpine(spine, new ProfileForSpineData(data));
        }

        public void AddAnnulusAlongSpine(Geometry.Curves.Spine spine, AnnulusForSpineData data)
        {
            AddProfileAlongSpine(spine, new ProfileForSpineData(data));
        }

        public void AddProfileAlongSpine(Geometry.Curves.Spine spine, ProfileForSpineData data)
        {
            if(spine==null)
            {
                throw new ArgumentNullException("spine");
            }
            if (data.Vertices.Any(v => v.FilletRadiusChange != 0 || v.PositionChange != new Geometry.Vector2D(0, 0)))
                Log(string.Format("WARNING: {0}", new NotImplementedException("profiles with nonzero DX/DY/DRAD not implemented")));
            Vector3D rawSpanDirection = spine.End - spine.Start;
            double spanLength = rawSpanDirection.Length;
            if (spanLength == 0)
            {
                AddSolid(new Solid(null));
                return;
            }
            Vector3D ydirInp = spine.YDirection;
            Orientation inp = Orientation.FromZAndAdjustedY(rawSpanDirection, ydirInp);
            Vector3D newExtrX = data.Axis.X * inp.X + data.Axis.Y * inp.Y;
            Vector3D newExtrY = data.Axis.Y * inp.X - data.Axis.X * inp.Y;
            var extrData = new ExtrusionData(
                            spine.Start,
                            newExtrY,
                            newExtrX,
                            new Point3D(0, 0, 0),
                            spanLength,
                            data.Vertices.Cast<Geometry.Curves.PositionWithFillet>().ToList()
                            );
            AddSolid(ApplyPolygonSharedState(Builder.Extrusion(extrData)));
        }

        public ISubPainter3D BeginDifference()
        {
            BeforeModification();
            this.CurrentSub = new Difference(this);
            return this.CurrentSub;
        }

        public ISubPainter3D BeginGroup(Anchor anchor)
        {
            BeforeModification();
            this.CurrentSub = new Group(this, anchor);
            return this.CurrentSub;
        }

        private ISubPainter3D CurrentSub = null;

        private abstract class Sub : SolidPainter, ISubPainter3D
        {
            public Sub(SolidPainter master)
                    : this(master, master.Builder)
            {
            }

            public Sub(SolidPainter master, SolidBuilder builder)
                    : base(builder)
            {
                if (master == null)
                    throw new ArgumentNullException("master");
                this.Master = master;
                this.SurfaceCatalog = master.SurfaceCatalog;
                this.DrawingLevel = master.DrawingLevel;
                this.ColorName = master.ColorName;
                this.SurfaceMapName = master.SurfaceMapName;
                this.CurrentConstructionName = master.CurrentConstructionName;
                this.Logging = master.Logging;
            }

            protected override void BeforeModification()
            {
                if (this.Disposed)
                    throw new ObjectDisposedException(this.ToString() ?? "");
                base.BeforeModification();
            }

            public void Dispose()
            {
                BeforeModification();
                var m = this.Master;
                if (m.CurrentSub != this)
                    throw new InvalidOperationException("Internal error: master prefers a different sub");
                m.CurrentSub = null;
                m.AddUnion(this.MergeUnion());
                this.Disposed = true;
            }

            public abstract System.Collections.Generic.IEnumerable<Solid> MergeUnion();

            private readonly SolidPainter Master;
            private Boolean Disposed = false;
        }

        private class Group : Sub
        {
            public Group(SolidPainter master, Anchor anchor)
                    : base(master, new SolidBuilder(master.Builder, anchor))
            {
            }

            public override System.Collections.Generic.IEnumerable<Solid> MergeUnion()
            {
                return this.Solids;
            }
        }

        private class Difference : Sub
        {
            public Difference(SolidPainter master)
                    : base(master)
            {
            }

            public override void SkipPrimitive(AnyPrimitive source)
            {
                base.SkipPrimitive(source);
                if (this.Solids.Count == 0)
                {
                    AddSolid(new Solid(null));
                }
            }

            protected override void AddUnion(System.Collections.Generic.IEnumerable<Solid> solids)
            {
                if (solids == null)
                    throw new ArgumentNullException("solids");
                BeforeModification();
                if (this.Solids.Count == 0)
                {
                    var first = solids.Aggregate(new Solid(null), (pre, next) => pre.Union(next));
                    AddSolid(first);
                }
                else
                    base.AddUnion(solids);
            }

            public override System.Collections.Generic.IEnumerable<Solid> MergeUnion()
            {
                switch (this.Solids.Count)
                {
                    case 0:
                        return System.Linq.Enumerable.Empty<Solid>();
                    case 1:
                        return System.Linq.Enumerable.Repeat(this.Solids[0], 1);
                    default:
                        break;
                }
                var uni = this.Solids.Aggregate((s1, s2) => s1.Substract(s2));
                return System.Linq.Enumerable.Repeat(uni, 1);
            }
        }
    }
}
