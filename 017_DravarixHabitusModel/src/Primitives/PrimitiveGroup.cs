/*
 * Groups child primitives under a local frame. Painting evaluates the position and the two axes,
 * builds an orientation from Z with Y adjusted, and paints every child, in list order, into a
 * group scope that the painter opens at that anchor. If any of the three fields fails, no child is
 * painted and one failure is logged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;
using Dravarix.Habitus.Geometry;

namespace Dravarix.Habitus.Model.Primitives
{
  public class PrimitiveGroup : AnyPrimitive
  {
    public DataField<Point3D> Position { get; set; }
    public DataField<Vector3D> ZAxis { get; set; }
    public DataField<Vector3D> YAxis { get; set; }
    public IList<AnyPrimitive> Items { get; set; }

    /// <summary>
    /// The default frame sits at the origin, with Z along +Z and Y along +Y.
    /// </summary>
    public PrimitiveGroup(IList<AnyPrimitive> items) : this(
      DataFields.Const<Point3D>(new Point3D(0, 0, 0)),
      DataFields.Const<Vector3D>(new Vector3D(0, 0, 1)),
      DataFields.Const<Vector3D>(new Vector3D(0, 1, 0)),
      items
    )
    {
    }

    public PrimitiveGroup(
      DataField<Point3D> position,
      DataField<Vector3D> zAxis,
      DataField<Vector3D> yAxis,
      IList<AnyPrimitive> items
      )
    {
      Position = position ?? throw new ArgumentNullException(nameof(position));
      ZAxis = zAxis ?? throw new ArgumentNullException(nameof(zAxis));
      YAxis = yAxis ?? throw new ArgumentNullException(nameof(yAxis));
      Items = items ?? throw new ArgumentNullException(nameof(items));
    }

    protected override void PaintInternal(IEvaluationContext context, IPainter3D painter)
    {
      // The axes are evaluated Y first and then Z, and the chain stops at the first failure.
      if (Position.Evaluate(context, out var position) &&
        YAxis.Evaluate(context, out var yAxis) &&
        ZAxis.Evaluate(context, out var zAxis))
      {
        var orientation = Orientation.FromZAndAdjustedY(zAxis, yAxis);
        var anchor = new Anchor(position, orientation);

        // Children must be painted inside this block; disposing the scope ends the group.
        using (var ssp = painter.BeginGroup(anchor))
        {
          foreach (var item in Items)
          {
            item.Paint(context, ssp);
          }
        }
      }
      else
      {
        painter.LogEvaluationFailure(this);
      }
    }

    public override AnyPrimitiveDTO ToDataTransferObject()
    {
      return new PrimitiveGroupDTO(this);
    }
  }
}
