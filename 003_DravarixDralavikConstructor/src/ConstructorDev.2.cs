/*
 * Debug helpers that add thin marker tubes, built from SupportBuilder.ImpliedTube with one size
 * design parameter, to a ConstructionGroup. The markers are axis-aligned crosses centred on a
 * point, a vertical line through the origin, and crosses at the pointset points of each existing
 * member. AddPPointCrosses computes each point in group coordinates and passes it to AddCrossAt,
 * which appends the markers to the same group.
 */
using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Catalogs;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Dralavik.Catalog;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

namespace Dravarix.Dralavik.Constructor
{
  public static class ConstructorDev
  {
    public static HashSet<CatalogItem> UsedItems { get; } = new HashSet<CatalogItem>();
    public static HashSet<CatalogItem> MissingItems { get; } = new HashSet<CatalogItem>();

    private static string BasePath { get; } = @"..\..\..\DataCheck\";

    private static bool Cleared { get; set; } = false;

    public static void AddCrossAt(ConstructionGroup group, double zPosition, string caption, bool withZAxis)
    {
      // Puts the cross on the z axis at x = y = 0, with the default half-length of 400 and size 5.
      AddCrossAt(group, new Point3D(0, 0, zPosition), caption, withZAxis);
    }

    /// <summary>
    /// Each arm is a straight spine 2 × halfCrossLength long through the point; for example, point
    /// (10,0,0) with 400 gives an x arm from (-390,0,0) to (410,0,0).
    /// </summary>
    public static void AddCrossAt(ConstructionGroup group, Point3D point, string caption = null, bool withZAxis = true, int halfCrossLength = 400, int size = 5)
    {
      group.Add(new ConstructionPart()
      {
        Name = $"(debug) cross x at ({point.X}, {point.Y}, {point.Z})" + (caption == null ? "" : $" for {caption}"),
        Template = SupportBuilder.ImpliedTube,
        DesignParameters = { size },
        DesignSpine = Spine.Straight(new Point3D(point.X - halfCrossLength, point.Y, point.Z), new Point3D(point.X + halfCrossLength, point.Y, point.Z)),
      });
      group.Add(new ConstructionPart()
      {
        Name = $"(debug) cross y at ({point.X}, {point.Y}, {point.Z})" + (caption == null ? "" : $" for {caption}"),
        Template = SupportBuilder.ImpliedTube,
        DesignParameters = { size },
        DesignSpine = Spine.Straight(new Point3D(point.X, point.Y - halfCrossLength , point.Z), new Point3D(point.X, point.Y + halfCrossLength, point.Z)),
      });
      // With false, only the x and y arms are added, giving a flat cross in the point's xy plane.
      if (withZAxis)
      {
        group.Add(new ConstructionPart()
        {
          Name = $"(debug) cross z at ({point.X}, {point.Y}, {point.Z})" + (caption == null ? "" : $" for {caption}"),
          Template = SupportBuilder.ImpliedTube,
          DesignParameters = { size },
          DesignSpine = Spine.Straight(new Point3D(point.X, point.Y, point.Z - halfCrossLength), new Point3D(point.X, point.Y, point.Z + halfCrossLength)),
        });
      }
    }

    public static void AddVerticalAt(ConstructionGroup group, double zPosition)
    {
      // Runs from zPosition - 400 to zPosition + 400 along the z axis through the origin.
      var halfCrossLength = 400;
      group.Add(new ConstructionPart()
      {
        Name = $"(debug) cross z at z={zPosition}",
        Template = SupportBuilder.ImpliedTube,
        DesignParameters = { 5 },
        DesignSpine = Spine.Straight(new Point3D(0, 0, zPosition - halfCrossLength), new Point3D(0, 0, zPosition + halfCrossLength)),
      });
    }

    public static void AddPPointCrosses(ConstructionGroup construction, bool only1And2 = true)
    {
      // Crosses added during the loop are not visited, so markers never get markers of their own.
      foreach (var con in construction.Members.ToList() /*avoid iteration change because of Add()*/)
      {
        var ctx = con.CreateContext();
        foreach (var item in con.Template.Pointset)
        {
          // By default only pointset keys 1 and 2 are marked; passing false marks every entry.
          if (!only1And2 || item.Key == 1 || item.Key == 2)
          {
            item.Value.Position.Evaluate(ctx, out var pos);
            // The evaluated position is local to the member: it is rotated by the anchor
            // orientation and then offset by the member position to get group coordinates.
            var relativpoint = con.Anchor.Orientation.RotationMatrix.Transform(pos);
            var point = con.Position + relativpoint;
            // Uses a smaller, thicker cross than the default: half-length 200, size 8.
            AddCrossAt(construction, point, $"point {item.Key} of {con.Template.Name}", true, 200, 8);
          }
        }
      }
    }

    internal static void Log(string fileName, IEnumerable<string> lines)
    {
    }
  }
}
