/*
 * Moves registered nut parts onto requested positions once all nuts, rods and requests have been
 * registered, since Execute only reads the three lists. Each nut takes the nearest unused request
 * of matching diameter, in the order the nuts were registered. It is then checked against the
 * registered rods. Misses, far moves and nuts without a rod are logged as warnings, and requests
 * left over are logged as notes.
 */
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Model.Catalogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
namespace Dravarix.Dralavik.Constructor.Coordination;

internal class NutCoordinator : ICooordinator
{
    private List<NutRequest> RequestedNutPositions { get; } = [];
    private List<Rod> Rods { get; } = [];
    private List<Nut> Nuts { get; } = [];

    /// <summary>
    /// Yields -1 when no rod has been registered yet.
    /// </summary>
    internal int LastRodDiameter => Rods.LastOrDefault()?.Diameter ?? -1;

    internal void RequestNutAt(int diameter, Point3D position, int shiftFactor = 0, bool rotateBy90Degree = false)
    {
        RequestedNutPositions.Add(new NutRequest(diameter, position, shiftFactor, rotateBy90Degree));
    }

    internal void RequestNutAt(int diameter, ConstructionPart cPart, double zOffset, int shiftFactor = 0, bool rotateBy90Degree = false)
    {
        RequestedNutPositions.Add(new NutRequest(diameter, new Point3D(cPart.Position.X, cPart.Position.Y, cPart.Position.Z + zOffset), shiftFactor, rotateBy90Degree));
    }

    internal void RegisterRod(Point3D from, Point3D to, int diameter)
    {
        Rods.Add(new Rod(from, to, diameter));
    }

    internal void RegisterNut(ConstructionPart part, int diameter)
    {
        Nuts.Add(new Nut(part, diameter));
    }

    public void Execute()
    {
        // Execute works on a copy so it can remove used requests without emptying the stored list.
        // Each request serves at most one nut, and earlier nuts claim the closest spots first.
        var fixable = new List<NutRequest>(RequestedNutPositions);

        foreach (var nut in Nuts)
        {
            // A request diameter of -1 matches any nut. Ordering by squared length avoids a square
            // root without changing the order, and on equal distances the earlier request wins.
            var closest = fixable.Where(r => r.Diameter == -1 || r.Diameter == nut.Diameter).OrderBy(r => (r.Position - nut.Part.Position).LengthSquared).FirstOrDefault();
            if (closest == null)
            {
                Constructor.Log(Severity.Warning, $"Warning: No position for nut {nut.Part.Template.Name} with size M{nut.Diameter} available, anymore.");
                continue;
            }

            var distance = (closest.Position - nut.Part.Position).Length;
            // This only warns: the nut is still moved however far away the request is.
            if (distance > 300)
            {
                Constructor.Log(Severity.Warning, $"Warning: Nut {nut.Part.Template.Name} with size M{nut.Diameter} has a distance of {distance:F2} to its original position (original: {nut.Part.Position} new: {closest.Position}).");
            }

            // Offsets the requested point along the part's Z orientation by -(0.5 + ShiftFactor)
            // times the template's third parameter. For example, ShiftFactor 1 with a parameter of
            // 10 gives an offset of -15.
            nut.Part.Position = closest.Position.OffsetBy(nut.Part.Orientation.Z, -(0.5 + closest.ShiftFactor) * nut.Part.Template.Parameters[2]);
            if (closest.RotateBy90Degree) nut.Part.SwitchXAndYOrientation();
            fixable.Remove(closest);

            // Runs after the final position is set, and only rods of the same diameter count.
            if (!Rods.Any(r => r.Diameter == nut.Diameter && r.Contains(nut.Part.Position)))
            {
                Constructor.Log(Severity.Warning, $"Warning: No rod available for nut {nut.Part.Template.Name} with size M{nut.Diameter} at position {nut.Part.Position}.");
            }

        }
        foreach (var request in fixable)
        {
            Constructor.Log(Severity.Information, $"Note: Request `{request}` was not fulfilled.");
        }
    }

    private class Rod(Point3D from, Point3D to, int diameter)
    {
        private Point3D From { get; } = from;
        private Point3D To { get; } = to;
        internal int Diameter { get; } = diameter;

        internal bool Contains(Point3D test)
        {
            var fromTest = (test - From).Length;
            var toTest = (test - To).Length;
            // Compares the rod length with the sum of distances to both ends, using the diameter
            // as the tolerance. For a rod from x=0 to x=100 with diameter 8, the point (50,3,0)
            // gives 100.18 and passes, while (104,0,0) gives 108, a gap of 8, and fails.
            return Math.Abs((To-From).Length - (fromTest + toTest)) < Diameter;
        }
    }

    private class Nut(ConstructionPart part, int diameter)
    {
        internal int Diameter { get; } = diameter;
        internal ConstructionPart Part { get; } = part;
    }

    private class NutRequest(int diameter, Point3D position, int shiftFactor, bool rotateBy90Degree)
    {
        internal int Diameter { get; } = diameter;
        internal Point3D Position { get; } = position;
        internal int ShiftFactor { get; } = shiftFactor;
        internal bool RotateBy90Degree { get; } = rotateBy90Degree;

        public override string ToString() => $"M{Diameter} at {Position} with factor {ShiftFactor}";
    }
}
