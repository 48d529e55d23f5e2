/*
 * Extension methods that build wireframe aiding shapes (a three-axis cross, an octahedron and box
 * edges) entirely from straight segments through IGraphicalAids.DrawLine. Each shape has an
 * overload taking an explicit orientation, and the cross and diamond also have a shorter overload
 * that builds a default orientation and forwards to it. Every vertex is found by offsetting the
 * given centre along the orientation's X, Y and Z axes by half of the requested size.
 */
using System;
using Dravarix.Core.Geometry;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Interop.Design
{
	/// <summary>
	/// Extensions to <see cref="IGraphicalAids"/> which support additional aiding geometry.
	/// </summary>
	public static class IGraphicalAidsExtensions
	{
		/// <summary>
		/// Draw a cross of lines in world directions.
		/// </summary>
		/// <remarks>
		/// Note default args C# 4.0
		/// </remarks>
		public static void DrawCross(this IGraphicalAids aidLines,
			IPosition pos, double diameter = 100)
		{
			// The default orientation has Z up and Y north, and diameter is the full span, so
			// diameter 100 gives arms reaching 50 either side of pos.
			DrawCross(aidLines, pos, Dravarix.Core.Geometry.OrientationFactory.CreateWithZY(Direction.Up, Direction.North), diameter);
		}
		
		public static void DrawCross(this IGraphicalAids aidLines,
			IPosition pos, IOrientation orientation, double diameter = 100)
		{
			// One segment per axis, from +diameter/2 to -diameter/2 through pos, so the three
			// lines cross at pos.
			aidLines.DrawLine(pos.Offset(orientation.X, diameter / 2), pos.Offset(orientation.X, -diameter / 2));
			aidLines.DrawLine(pos.Offset(orientation.Y, diameter / 2), pos.Offset(orientation.Y, -diameter / 2));
			aidLines.DrawLine(pos.Offset(orientation.Z, diameter / 2), pos.Offset(orientation.Z, -diameter / 2));
		}
		
		
		/// <summary>
		/// Draw an octahedron, consisting of an equator square and two square pyramids.
		/// </summary>
		/// <remarks>
		/// Note default args C# 4.0
		/// </remarks>
		public static void DrawDiamond(this IGraphicalAids aidLines,
			IPosition pos, double diameter = 100)
		{
			DrawDiamond(aidLines, pos, Dravarix.Core.Geometry.OrientationFactory.CreateWithZY(Direction.Up, Direction.North), diameter);
		}
		
		public static void DrawDiamond(this IGraphicalAids aidLines,
			IPosition pos, IOrientation orientation, double diameter = 100)
		{
			// The six vertices lie at half the diameter along ±X, ±Y and ±Z. The names are labels
			// only: north and south are the ±Z apexes.
			var leftM = pos.Offset(orientation.X, diameter / 2);
			var rightM = pos.Offset(orientation.X, -diameter / 2);
			var frontM = pos.Offset(orientation.Y, diameter / 2);
			var rearM = pos.Offset(orientation.Y, -diameter / 2);
			var northM = pos.Offset(orientation.Z, diameter / 2);
			var southM = pos.Offset(orientation.Z, -diameter / 2);
			
			// Equator square in the X-Y plane, drawn as a closed loop left, front, right, rear,
			// left.
			aidLines.DrawLine(leftM,  frontM);
			aidLines.DrawLine(frontM, rightM);
			aidLines.DrawLine(rightM, rearM);
			aidLines.DrawLine(rearM,  leftM);
			
			// Upper pyramid: four edges from the +Z apex to each equator vertex.
			aidLines.DrawLine(northM, leftM);
			aidLines.DrawLine(northM, frontM);
			aidLines.DrawLine(northM, rightM);
			aidLines.DrawLine(northM, rearM);
			
			// Lower pyramid from the -Z apex, which brings the total to 12 edges.
			aidLines.DrawLine(southM, leftM);
			aidLines.DrawLine(southM, frontM);
			aidLines.DrawLine(southM, rightM);
			aidLines.DrawLine(southM, rearM);
		}
		
		
		/// <summary>
		/// Draw the edges of a box.
		/// </summary>
		/// <seealso cref="IGraphicalAids.DrawFilledBox"/>
		public static void DrawBox(this IGraphicalAids aidLines,
			IPosition center, IOrientation orientation,
			double xlen, double ylen, double zlen)
		{
			// Zero or negative lengths are rejected, whereas DrawCross and DrawDiamond do not
			// check their diameter.
			if (xlen <= 0) throw new ArgumentOutOfRangeException("xlen");
			if (ylen <= 0) throw new ArgumentOutOfRangeException("ylen");
			if (zlen <= 0) throw new ArgumentOutOfRangeException("zlen");
			
			// t=top, b=bottom, f=front, r=rear(back), l=left, ri=right
			var tfl = center.Offset(orientation.X,  xlen / 2).Offset(orientation.Y,  ylen / 2).Offset(orientation.Z,  zlen / 2);
			// Corner names follow the code's signs: t/b is +X/-X, f/b is +Y/-Y and l/r is +Z/-Z.
			// For example, tfr is +X, +Y, -Z.
			var tfr = center.Offset(orientation.X,  xlen / 2).Offset(orientation.Y,  ylen / 2).Offset(orientation.Z, -zlen / 2);
			var tbl = center.Offset(orientation.X,  xlen / 2).Offset(orientation.Y, -ylen / 2).Offset(orientation.Z,  zlen / 2);
			var tbr = center.Offset(orientation.X,  xlen / 2).Offset(orientation.Y, -ylen / 2).Offset(orientation.Z, -zlen / 2);
			
			var bfl = center.Offset(orientation.X, -xlen / 2).Offset(orientation.Y,  ylen / 2).Offset(orientation.Z,  zlen / 2);
			var bfr = center.Offset(orientation.X, -xlen / 2).Offset(orientation.Y,  ylen / 2).Offset(orientation.Z, -zlen / 2);
			var bbl = center.Offset(orientation.X, -xlen / 2).Offset(orientation.Y, -ylen / 2).Offset(orientation.Z,  zlen / 2);
			var bbr = center.Offset(orientation.X, -xlen / 2).Offset(orientation.Y, -ylen / 2).Offset(orientation.Z, -zlen / 2);
			
			// The four edges parallel to Z, each joining an l corner to the matching r corner.
			aidLines.DrawLine(tfl, tfr);
			aidLines.DrawLine(tbl, tbr);
			aidLines.DrawLine(bfl, bfr);
			aidLines.DrawLine(bbl, bbr);
			
			// The loop of the +Z face, through the four l corners.
			aidLines.DrawLine(tfl, tbl);
			aidLines.DrawLine(tbl, bbl);
			aidLines.DrawLine(bbl, bfl);
			aidLines.DrawLine(bfl, tfl);

			// The loop of the -Z face, through the four r corners, completing the 12 edges.
			aidLines.DrawLine(tfr, tbr);
			aidLines.DrawLine(tbr, bbr);
			aidLines.DrawLine(bbr, bfr);
			aidLines.DrawLine(bfr, tfr);
		}
	}
}
