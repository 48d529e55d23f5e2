/*
 * Represents the difference of an ordered list of child primitives. Painting opens a difference
 * scope on the painter and paints each child into it in list order. DifferencePrimitiveDTO turns
 * the child list into an XML-serializable form and rebuilds the primitive from it, converting each
 * child recursively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Dravarix.Habitus.Model.Evaluation;

namespace Dravarix.Habitus.Model.Primitives
{
  public class DifferencePrimitive : AnyPrimitive
  {
    public IList<AnyPrimitive> Items { get; set; }

    public DifferencePrimitive() : this(new List<AnyPrimitive>())
    {
    }

    public DifferencePrimitive(IList<AnyPrimitive> list)
    {
      Items = list ?? throw new ArgumentNullException(nameof(list));
    }

    /// <summary>
    /// A null collection fails inside ToList, before the list constructor's null check runs.
    /// </summary>
    public DifferencePrimitive(IEnumerable<AnyPrimitive> collection) : this(collection.ToList())
    {
    }

    protected override void PaintInternal(IEvaluationContext context, IPainter3D painter)
    {
      // Only the first item's colour is considered: if its ColorName is non-empty it becomes the
      // scope's colour, and later items never change it.
      bool atStart = true;
      // Every child must be painted inside this block, because disposing the scope at its end
      // closes the difference.
      using (var ssp = painter.BeginDifference())
      {
        foreach (var item in Items)
        {
          if (atStart)
          {
            if (!string.IsNullOrEmpty(item.ColorName))
              ssp.ColorName = item.ColorName;
            atStart = false;
          }
          item.Paint(context, ssp);
        }
      }
    }

    public override AnyPrimitiveDTO ToDataTransferObject()
    {
      return new DifferencePrimitiveDTO(this);
    }

    public override string ToString()
    {
      var sb = new StringBuilder();
      sb.AppendLine("Difference {");
      foreach (var prim in Items)
      {
        // Each nested description is indented by one level: the trailing newline is trimmed, then
        // two spaces are added after each inner newline, so a multi-line child stays aligned under
        // the header.
        sb.AppendLine("  " + prim.ToString().TrimEnd('\r', '\n').Replace("\n", "\n  "));
      }
      sb.AppendLine("}");
      return sb.ToString();
    }
  }

  [XmlType("difference")]
  public class DifferencePrimitiveDTO : AbstractGroupDTO
  {
    public DifferencePrimitiveDTO() : base()
    {
    }

    public DifferencePrimitiveDTO(DifferencePrimitive diff) : base(diff)
    {
      // Each child is converted with its own ToDataTransferObject, so nested groups serialize
      // recursively.
      Items = diff.Items.Select(prim => prim.ToDataTransferObject()).ToList();
    }

    protected override AnyPrimitive ToPrimitiveInternal()
    {
      return new DifferencePrimitive(Items.Select(primDto => primDto.ToPrimitive()));
    }
  }
}
