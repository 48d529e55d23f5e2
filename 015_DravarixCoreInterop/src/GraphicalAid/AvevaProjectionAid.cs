/*
 * Draws debug graphics for a pipe attachment: a filled cylinder cap at its position and, when
 * p-point 111 exists, a 50-diameter cylinder along the segment from the position to that point.
 * Each point and orientation passes through the given transfer before drawing.
 */
using System.Diagnostics.CodeAnalysis;

namespace Dravarix.Core.Interop.GraphicalAid
{
  using System;
  using Dravarix.Base.Addin.GraphicalAids;
  using Dravarix.Base.Geometry;
  using Dravarix.Base.Tools.GraphicalAids;
  using Dravarix.Core.Elements.Draft;
  using Dravarix.Core.Elements.Helper;

  [SuppressMessage(
    "StyleCop.CSharp.LayoutRules",
    "SA1513:Closing curly bracket should be followed by blank line",
    Justification = "For Clarity")]
  public static class AvevaProjectionAid
  {
    public static void ShowTransfer(IPipeAttaLike atta, IGraphicalAids aid, ITransfer transfer)
    {
      var position = atta.Position;
      var orientation = atta.Orientation;
      var outsideDiameter = atta.OutsideDiameter;
      var tposn = transfer.Transfer(position);
      // The orientation is rebuilt from its Z and X axes before being transferred.
      var tori = transfer.Transfer(OrientationFactory.CreateWithZX(orientation.X, orientation.Z));

      // Describe a terminal cap to act as a point gizmo, with some nipping
      aid.DrawFilledCylinder(tposn, tori, (outsideDiameter + 1d) * 1.2d, 150);

      // Show connection to the end attribute
      if (atta.PPoints.Contains(111))
      {
        var psp = atta.PPoints[111].Position;
        var line = position.AsBoundedLineTo(psp);
        // The cylinder is placed at the segment midpoint and drawn with the segment's length.
        var tracPoint = transfer.Transfer(line.GetCenter());
        // Axis follows the segment; the attachment's X axis supplies the second direction.
        var dir = OrientationFactory.CreateWithZX(line.Direction, orientation.X);
        var tracDir = transfer.Transfer(dir);

        aid.DrawFilledCylinder(tracPoint, tracDir, 50d, line.Length);
      }
    }
  }
}
