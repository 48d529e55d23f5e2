/*
 * Collects drawn shapes as primitives whose fields are all constants, by turning each evaluated
 * data object passed to an Add method back into a primitive and appending it to Primitives.
 * BeginDifference and BeginGroup open one nested sub-painter at a time. While a sub-painter is
 * open, this painter refuses any further drawing. Disposing the sub-painter merges what it
 * collected into a single primitive and adds that to this painter. Callers must therefore dispose
 * each sub-painter before drawing on its parent again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Evaluation;

namespace Dravarix.Habitus.Model.Primitives {
  /// <summary>
  /// A painter for the primitives that have constant dimensions.
  /// </summary>
  /// <remarks>
  /// This is derived from a visitor design pattern - and together with the
  /// primitives provides an excellent example thereof.
  /// </remarks>
  public class ConstPrimitivePainter : IPainter3D {

    /// <summary>
    /// The open sub-painter, or null. Begin methods set it and Sub.Dispose clears it. While it is
    /// set, BeforeModification throws, so Add and Begin calls on this painter fail.
    /// </summary>
    private ISubPainter3D CurrentSub;

    public string ColorName { get; set; }

    public string SurfaceMapName { get; set; }

    public string CurrentConstructionName { get; set; }

    public List<AnyPrimitive> Primitives { get; }

    /// <summary>
    /// Starts at 6 and is copied into every sub-painter when it is opened.
    /// </summary>
    public int DrawingLevel { get; set; } = 6;

    public ConstPrimitivePainter() {
      Primitives = new List<AnyPrimitive>();
    }

    /// <summary>
    /// Called first by Add and by both Begin methods. A sub-painter is itself a
    /// ConstPrimitivePainter with its own CurrentSub, so groups can nest, but only along one open
    /// chain.
    /// </summary>
    protected virtual void BeforeModification() {
      if (CurrentSub != null)
        throw new InvalidOperationException("Cannot draw to IPainter3D while a sub-group is open");
    }

    /// <summary>
    /// Forwards to SkipPrimitive, so an override such as Difference's also sees primitives whose
    /// fields failed to evaluate.
    /// </summary>
    public virtual void LogEvaluationFailure(AnyPrimitive source) {
      SkipPrimitive(source);
    }

    /// <summary>
    /// Does nothing here. Difference overrides it to track skips.
    /// </summary>
    public virtual void SkipPrimitive(AnyPrimitive source) { }

    public void AddCuboid(CuboidData data) {
      // The center point is split into three separate constant fields, because Cuboid stores its
      // coordinates one by one.
      Add(new Cuboid() {
        X = ConstField(data.Center.X), Y = ConstField(data.Center.Y), Z = ConstField(data.Center.Z),
        XLength = ConstField(data.XLength), YLength = ConstField(data.YLength), ZLength = ConstField(data.ZLength)
      });
    }

    public void AddCylinder(CylinderData data) {
      Add(new Cylinder() {
        BottomCenter = ConstField(data.BottomCenter), Axis = ConstField(data.Axis),
        Height = ConstField(data.Height), Diameter = ConstField(data.Diameter)
      });
    }

    public void AddDish(DishData data) {
      Add(new Dish() {
        BottomCenter = ConstField(data.BottomCenter), Axis = ConstField(data.Axis),
        Diameter = ConstField(data.Diameter), Height = ConstField(data.Height), Radius = ConstField(data.Radius)
      });
    }

    public void AddPyramid(PyramidData data) {
      Add(new Pyramid() {
        BottomCenter = ConstField(data.BottomCenter), AAxis = ConstField(data.Up), BAxis = ConstField(data.BAxis), CAxis = ConstField(data.CAxis),
        Height = ConstField(data.Height), BottomBWidth = ConstField(data.BottomBWidth), BottomCWidth = ConstField(data.BottomCWidth),
        TopBWidth = ConstField(data.TopBWidth), TopCWidth = ConstField(data.TopCWidth),
        TopBOffset = ConstField(data.TopBOffset), TopCOffset = ConstField(data.TopCOffset)
      });
    }

    public void AddSnout(SnoutData data) {
      Add(new Snout() {
        BottomCenter = ConstField(data.BottomCenter), AAxis = ConstField(data.AAxis), BAxis = ConstField(data.BAxis), Height = ConstField(data.Height),
        BottomDiameter = ConstField(data.BottomDiameter), TopDiameter = ConstField(data.TopDiameter), TopBOffset = ConstField(data.TopBOffset)
      });
    }

    public void AddRectangularTorus(RectangularTorusData data) {
      Add(new RectangularTorus() {
        ADirection = ConstField(data.ADirection), BDirection = ConstField(data.BDirection),
        APosition = ConstField(data.APosition), BPosition = ConstField(data.BPosition),
        Height = ConstField(data.Height), Diameter = ConstField(data.Diameter)
      });
    }

    public void AddCircularTorus(CircularTorusData data) {
      Add(new CircularTorus() {
        ADirection = ConstField(data.ADirection), BDirection = ConstField(data.BDirection),
        APosition = ConstField(data.APosition), BPosition = ConstField(data.BPosition),
        Diameter = ConstField(data.Diameter)
      });
    }

    public void AddExtrusion(ExtrusionData data) {
      // Each loop vertex is rebuilt as a LoopVertex with constant X, Y and fillet radius. ToList
      // puts the converted vertices into a new list.
      Add(new Extrusion(
        ConstField(data.APosition), ConstField(data.ADirection), ConstField(data.BDirection),
        ConstField(data.LocalOrigin.X), ConstField(data.LocalOrigin.Y), ConstField(data.LocalOrigin.Z),
        ConstField(data.Height), data.Vertices
                .Select(v => new LoopVertex(ConstField(v.Position.X), ConstField(v.Position.Y), ConstField(v.FilletRadius))).ToList()));
    }

    public void AddRevolution(RevolutionData data) {
      Add(new Revolution(
        ConstField(data.Origin.X), ConstField(data.Origin.Y), ConstField(data.Origin.Z), ConstField(data.ADirection), ConstField(data.BDirection),
        ConstField(data.Angle), data.Vertices.Select(v => new LoopVertex(ConstField(v.Position.X), ConstField(v.Position.Y), ConstField(v.FilletRadius))).ToList()));
    }

    public void AddBoxing(Spine spine, BoxingData data) {
      if (spine == null)
        throw new ArgumentNullException(nameof(spine));

      // The center is rebuilt as a point with Y fixed at 0, from CenterX and CenterZ.
      Add(new Boxing(
        ConstField(new Point3D(data.CenterX, 0, data.CenterZ)), ConstField(data.XLength), ConstField(data.ZLength)));
    }

    public void AddTubing(Spine spine, TubingData data) {
      if (spine == null)
        throw new ArgumentNullException(nameof(spine));

      Add(new Tubing(
        ConstField(new Point3D(data.CenterX, 0, data.CenterZ)), ConstField(data.Diameter)));
    }

    public void AddRectangleAlongSpine(Spine spine, RectangleForSpineData data) {
      if (spine == null)
        throw new ArgumentNullException(nameof(spine));

      Add(new RectangleForSpine(
        ConstField(data.Axis.WithZ(0)),
        ConstField(data.StartCenter.X), ConstField(data.StartCenter.Y),
        ConstField(data.StartSize.X), ConstField(data.StartSize.Y),
        ConstField(data.CenterChange.X), ConstField(data.CenterChange.Y),
        ConstField(data.SizeChange.X), ConstField(data.SizeChange.Y)));
    }

    public void AddAnnulusAlongSpine(Spine spine, AnnulusForSpineData data) {
      if (spine == null)
        throw new ArgumentNullException(nameof(spine));

      Add(new AnnulusForSpine(
        ConstField(data.Axis.WithZ(0)),
        ConstField(data.StartCenter.X), ConstField(data.StartCenter.Y),
        ConstField(data.StartWidth), ConstField(data.StartOuterRadius),
        ConstField(data.Angle),
        ConstField(data.CenterChange.X), ConstField(data.CenterChange.Y),
        ConstField(data.WidthChange), ConstField(data.OuterRadiusChange)));
    }

    public void AddProfileAlongSpine(Spine spine, ProfileForSpineData data) {
      if (spine == null)
        throw new ArgumentNullException(nameof(spine));

      Add(new ProfileForSpine(
        ConstField(data.Axis.WithZ(0)),
        data.Vertices
        .Select(v => new LoopVertex(ConstField(v.Position.X), ConstField(v.Position.Y), ConstField(v.FilletRadius),
                                    ConstField(v.PositionChange.X), ConstField(v.PositionChange.Y), ConstField(v.FilletRadiusChange))).ToList()));
    }

    /// <summary>
    /// The returned sub-painter must be disposed, for example in a using block, before this painter
    /// accepts drawing again.
    /// </summary>
    public ISubPainter3D BeginDifference() {
      BeforeModification();
      CurrentSub = new Difference(this);
      return CurrentSub;
    }

    /// <summary>
    /// The Group constructor runs before CurrentSub is assigned. So a null anchor throws
    /// ArgumentNullException and leaves this painter unchanged.
    /// </summary>
    public ISubPainter3D BeginGroup(Anchor anchor) {
      BeforeModification();
      CurrentSub = new Group(this, anchor);
      return CurrentSub;
    }

    /// <summary>
    /// Adds any single primitive shape to the 3D drawing.
    /// This is useful if you already have a constructed primitive
    /// that you want to draw after checking. This is less likely than
    /// just constructing it on the spot using the Add&lt;X&gt; methods.
    /// </summary>
    /// <param name="primitive">The primitive details to add</param>
    protected void Add(AnyPrimitive primitive) {
      // A null primitive passes the open-sub check but is not stored. This is how a Difference
      // that returns null from Merge is dropped.
      BeforeModification();

      if (primitive != null)
        Primitives.Add(primitive);
    }

    private DataField<T> ConstField<T>(T value) => DataFields.Const(value);

    /// <summary>
    /// A nested painter that gathers primitives into its own Primitives list through the inherited
    /// Add methods, then hands them to its master as one merged primitive.
    /// </summary>
    private abstract class Sub : ConstPrimitivePainter, ISubPainter3D {

      private readonly ConstPrimitivePainter Master;

      private bool Disposed;

      public Sub(ConstPrimitivePainter master) {
        Master = master ?? throw new ArgumentNullException(nameof(master));

        // The styling values are copied once, when the sub-painter opens. Later changes on the
        // master do not reach an already open sub-painter.
        DrawingLevel = master.DrawingLevel;
        ColorName = master.ColorName;
        SurfaceMapName = master.SurfaceMapName;
        CurrentConstructionName = master.CurrentConstructionName;
      }

      protected override void BeforeModification() {
        // The disposed check comes before the base check, so any use after Dispose fails with
        // ObjectDisposedException rather than InvalidOperationException.
        if (Disposed) throw new ObjectDisposedException(ToString() ?? "");
        base.BeforeModification();
      }

      /// <summary>
      /// Disposing twice throws ObjectDisposedException. Disposing while a nested sub-painter of
      /// this one is still open throws InvalidOperationException.
      /// </summary>
      public void Dispose() {
        BeforeModification();

        if (Master.CurrentSub != this)
          throw new InvalidOperationException("Internal error: master prefers a different sub");

        // The master's CurrentSub must be cleared before Master.Add runs. Master.Add calls
        // BeforeModification, which would throw while this sub is still registered.
        Master.CurrentSub = null;
        Disposed = true;
        Master.Add(Merge());
      }

      public abstract AnyPrimitive Merge();

    }

    private class Group : Sub {

      private readonly Anchor Anchor;

      public Group(ConstPrimitivePainter master, Anchor anchor) : base(master) {
        Anchor = anchor ?? throw new ArgumentNullException(nameof(anchor));
      }

      public override AnyPrimitive Merge() {
        // The anchor's position and its orientation's Z and Y vectors become constant fields of
        // the group, wrapped around everything drawn inside it.
        return new PrimitiveGroup(ConstField(Anchor.Position), ConstField(Anchor.Orientation.Z), ConstField(Anchor.Orientation.Y), Primitives);
      }

    }

    private class Difference : Sub {

      /// <summary>
      /// Set when a skip happens while nothing has been collected yet, that is, when the first
      /// primitive of the difference failed.
      /// </summary>
      private bool FirstElementSkipped;

      public Difference(ConstPrimitivePainter master) : base(master) { }

      public override void SkipPrimitive(AnyPrimitive source) {
        base.SkipPrimitive(source);

        // For example, if the first primitive fails to evaluate, Count is 0 and the flag is set. A
        // skip after two primitives were added leaves the flag unchanged.
        if (Primitives.Count == 0)
          FirstElementSkipped = true;
      }

      public override AnyPrimitive Merge() {
        // Returning null makes the master's Add ignore the whole difference, even if later
        // primitives were drawn.
        if (FirstElementSkipped)
          return null;

        return new DifferencePrimitive(Primitives);
      }

    }

  }

}
