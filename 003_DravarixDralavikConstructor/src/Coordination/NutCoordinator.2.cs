/*
 * Collects nut placement requests, rod segments and nut parts, then Execute, which must run after
 * all of them are registered, moves each nut to the nearest unused request that fits its size. It
 * logs a warning for each nut with no request left, a nut moved more than 300 units, or a nut
 * resting on no rod of its diameter, and a note for each request left unused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Model.Catalogs;

namespace Dravarix.Dralavik.Constructor.Coordination
{
	class NutCoordinator : ICooordinator
	{
		#region properties

		List<NutRequest> RequestedNutPositions { get; } = new List<NutRequest>();
		List<Rod> Rods { get; } = new List<Rod>();
		List<Nut> Nuts { get; } = new List<Nut>();

		/// <summary>
		/// Returns -1 when no rod exists, the same value Execute treats as a request accepting any
		/// nut size.
		/// </summary>
		internal int LastRodDiameter
		{
			get
			{
				return Rods.LastOrDefault()?.Diameter ?? -1;
			}
		}

		#endregion
		#region methods

		internal void RequestNutAt(int diameter, Point3D position, int shiftFactor = 0, bool rotateBy90Degree = false)
		{
			RequestedNutPositions.Add(new NutRequest(diameter, position, shiftFactor, rotateBy90Degree));
		}
		/// <summary>
		/// Raises the part's position by zOffset on the world Z axis, not along the part's
		/// orientation.
		/// </summary>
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

		#endregion
		#region private types

		class Rod
		{
			Point3D From { get; }
			Point3D To { get; }
			internal int Diameter { get; }

			internal Rod(Point3D from, Point3D to, int diameter)
			{
				From = from;
				To = to;
				Diameter = diameter;
			}
			/// <summary>
			/// The point counts as on the rod when the path from one end through the point to the
			/// other end exceeds the rod length by less than Diameter. For example, with a rod from
			/// (0,0,0) to (100,0,0) and diameter 8, point (50,3,0) gives 100.18-100=0.18 and is on
			/// the rod, while (110,0,0) gives 20 and is not.
			/// </summary>
			internal bool Contains(Point3D test)
			{
				var d1 = (test - From).Length;
				var d2 = (test - To).Length;
				return Math.Abs(d1 + d2 - (To - From).Length) < Diameter;
			}
		}
		class Nut
		{
			internal int Diameter { get; }
			internal ConstructionPart Part { get; }

			internal Nut(ConstructionPart part, int diameter)
			{
				Diameter = diameter;
				Part = part;
			}
		}
		class NutRequest
		{
			internal int Diameter { get; }
			internal Point3D Position { get; }
			internal int ShiftFactor { get; }
			internal bool RotateBy90Degree { get; }

			internal NutRequest(int diameter, Point3D position, int shiftFactor, bool rotateBy90Degree)
			{
				Diameter = diameter;
				Position = position;
				ShiftFactor = shiftFactor;
				RotateBy90Degree = rotateBy90Degree;
			}

			public override string ToString()
			{
				return $"M{Diameter} at {Position} with factor {ShiftFactor}";
			}
		}

		#endregion
		#region ICoordinator

		public void Execute()
		{
			// The copy lets matched requests be removed so each request serves one nut at most.
			var nutRequests = new List<NutRequest>(RequestedNutPositions);

			foreach (var nut in Nuts)
			{
				// Nuts are served in registration order, and each takes the closest remaining
				// request of its diameter or of -1. On equal distance the earlier request wins,
				// because OrderBy keeps the original order.
				var request = nutRequests.Where(r => r.Diameter == -1 || r.Diameter == nut.Diameter)
					.OrderBy(r => (r.Position-nut.Part.Position).LengthSquared)
					.FirstOrDefault();
				if (request == null)
				{
					Constructor.Log(Severity.Warning, $"Warning: No position for nut {nut.Part.Template.Name} with size M{nut.Diameter} available, anymore.");
					continue;
				}

				var distance = (request.Position - nut.Part.Position).Length;
				if (distance > 300)
				{
					Constructor.Log(Severity.Warning, $"Warning: Nut {nut.Part.Template.Name} with size M{nut.Diameter} has a distance of {distance:F2} to its original position (original: {nut.Part.Position} new: {request.Position}).");
				}

				// Moves the nut along its own Z axis by minus (0.5 + ShiftFactor) times the
				// template's third parameter. For example, a parameter of 6 with factor 1 gives
				// -9.
				nut.Part.Position = request.Position.OffsetBy(nut.Part.Orientation.Z, -(0.5 + request.ShiftFactor) * nut.Part.Template.Parameters[2]);

				if (request.RotateBy90Degree)
					nut.Part.SwitchXAndYOrientation();

				nutRequests.Remove(request);

				// Checks the new position, not the original one.
				if (!Rods.Any(r => r.Diameter == nut.Diameter && r.Contains(nut.Part.Position)))
				{
					Constructor.Log(Severity.Warning, $"Warning: No rod available for nut {nut.Part.Template.Name} with size M{nut.Diameter} at position {nut.Part.Position}.");
				}
			}

			foreach (var notExecutedRequest in nutRequests)
			{
				Constructor.Log(Severity.Information, $"Note: Request `{notExecutedRequest}` was not fulfilled.");
			}
		}

		#endregion
	}
}
