/*
 * Draws debug markers into a construction group as thin straight tubes: crosses of two or three
 * axis-parallel arms centred on a point, one line along the z axis, or crosses at the catalog
 * points of every part already in a group. Each marker is an ordinary ConstructionPart whose name
 * starts with "(debug)" and records its position and optional caption. AddPPointCrosses turns each
 * point from coordinates relative to its part into absolute ones and then calls AddCrossAt.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

using Dravarix.Habitus.Model.Catalogs;
using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Evaluation;

namespace Dravarix.Dralavik.Constructor
{
    /// <summary>
    /// Provides methods only usefull during developing. (e. g. draw vertical or orthogonal cross on given point)
    /// </summary>
    public static class ConstructorDev
    {
        /// <summary>
        /// Centres the cross on the z axis, e.g. zPosition 1500 gives (0, 0, 1500), with the
        /// default arm length 400 and size 5.
        /// </summary>
        public static void AddCrossAt(ConstructionGroup group, double zPosition, string caption, bool withZAxis)
        {
            AddCrossAt(group, new Point3D(0, 0, zPosition), caption, withZAxis);
        }

        /// <summary>
        /// Each arm runs halfCrossLength to both sides of the point along one axis, e.g. point
        /// (100, 0, 50) with 400 gives an x arm from (-300, 0, 50) to (500, 0, 50). The size is
        /// added as the tube's only design parameter.
        /// </summary>
        public static void AddCrossAt(ConstructionGroup group, Point3D point, string? caption = null, bool withZAxis = true, int halfCrossLength = 400, int size = 5)
        {
            foreach (var arm in new[] {
                new ConstructionPart
                {
                    Name = $"(debug) cross x at ({point.X}, {point.Y}, {point.Z})" + (caption == null ? "" : $" for {caption}"),
                    Template = SupportBuilder.ImpliedTube,
                    DesignSpine = Spine.Straight(
                        new Point3D(point.X - halfCrossLength, point.Y, point.Z),
                        new Point3D(point.X + halfCrossLength, point.Y, point.Z)),
                    DesignParameters =
                    {
                        size
                    }
                },
                new ConstructionPart
                {
                    Name = $"(debug) cross y at ({point.X}, {point.Y}, {point.Z})" + (caption == null ? "" : $" for {caption}"),
                    Template = SupportBuilder.ImpliedTube,
                    DesignSpine = Spine.Straight(
                        new Point3D(point.X, point.Y - halfCrossLength, point.Z),
                        new Point3D(point.X, point.Y + halfCrossLength, point.Z)),
                    DesignParameters =
                    {
                        size
                    }
                }
            }) group.Add(arm);

            // Without the z arm the cross lies flat in the plane z = point.Z.
            if (withZAxis)
                group.Add(
                    new ConstructionPart
                    {
                        Name = $"(debug) cross z at ({point.X}, {point.Y}, {point.Z})" + (caption == null ? "" : $" for {caption}"),
                        Template = SupportBuilder.ImpliedTube,
                        DesignSpine = Spine.Straight(
                            new Point3D(point.X, point.Y, point.Z - halfCrossLength),
                            new Point3D(point.X, point.Y, point.Z + halfCrossLength)),
                        DesignParameters =
                        {
                            size
                        }
                    }
                );
        }

        /// <summary>
        /// Gives the same line as the z arm of AddCrossAt at (0, 0, zPosition) with its defaults,
        /// but without the x and y arms.
        /// </summary>
        public static void AddVerticalAt(ConstructionGroup group, double zPosition)
        {
            var halfCrossLength = 400;

            group.Add(
                new ConstructionPart
                {
                    Name = $"(debug) cross z at z={zPosition}",
                    Template = SupportBuilder.ImpliedTube,
                    DesignSpine = Spine.Straight(
                        new Point3D(0, 0, zPosition - halfCrossLength),
                        new Point3D(0, 0, zPosition + halfCrossLength)),
                    DesignParameters =
                    {
                        5
                    }
                }
            );
        }

        public static void AddPPointCrosses(ConstructionGroup construction, bool only1And2 = true)
        {
            // ToList takes a snapshot because AddCrossAt adds parts to this same group during the
            // loop. The snapshot also keeps the new marker parts from being visited. The foreach
            // cast requires every member to be a ConstructionPart.
            foreach (ConstructionPart part in construction.Members.ToList())
            {
                var context = part.CreateContext();
                foreach (var point in ((CatalogItem)part.Template!).Pointset)
                {
                    // By default only the points with keys 1 and 2 are marked; pass false to mark
                    // every point.
                    if (only1And2 && (point.Key != 1 && point.Key != 2))
                        continue;

                    // Evaluated in this part's own context, so the result is relative to the part.
                    point.Value.Position.Evaluate(context, out Point3D relPoint);
                    // The anchor orientation only rotates the point, and the part position is
                    // added next. For example, relative (100, 0, 0) under a rotation that turns x
                    // onto y becomes (0, 100, 0), and with position (10, 20, 30) the cross is
                    // centred at (10, 120, 30).
                    var absPoint = part.Anchor!.Orientation.RotationMatrix.Transform(relPoint);

                    Point3D crossPoint = part.Position + (Vector3D)absPoint;

                    var crossSize = 200;

                    // Uses arms of 200 and tube size 8 in place of the defaults 400 and 5. The
                    // caption names the point key and the catalog item.
                    AddCrossAt(construction, crossPoint, $"point {point.Key} of {((CatalogItem)part.Template).Name}", true, crossSize, 8);
                }
            }
        }

        /// <summary>
        /// Static and get-only, so one set lasts for the whole process and is shared by all
        /// callers; only its contents change.
        /// </summary>
        public static HashSet<CatalogItem> UsedItems { get; } = new HashSet<CatalogItem>();

        public static HashSet<CatalogItem> MissingItems { get; } = new HashSet<CatalogItem>();

        internal static void Log(string fileName, IEnumerable<string> lines) { }

        private static string BasePath { get; } = "..\\..\\..\\DataCheck\\";
        private static bool Cleared { get; set; } = false;
    }
}
