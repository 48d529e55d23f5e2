/*
 * Axis-aligned box held as six bounds, built from explicit bounds, positions or other boxes, with
 * the construction passed to AbstractVolumeBox under a null orientation. Intersection and the *
 * operator clamp the bounds to the overlap, + hands both operands to the boxes constructor, and
 * OverrideBounds replaces only the bounds it is given. WidthAlong and
 * MinMaxDirectedDistanceToPlane measure the box along a direction or against a plane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

namespace Dravarix.Base.Geometry.VolumeBox
{
	public sealed class DefaultVolumeBox : AbstractVolumeBox
	{
		public DefaultVolumeBox() : this(new IPosition[0])
		{
		}

		public DefaultVolumeBox(double xMin, double xMax, double yMin, double yMax, double zMin, double zMax) : base(null, false)
		{
			SetAll(xMin, xMax, yMin, yMax, zMin, zMax);
		}

		public DefaultVolumeBox(params IPosition[] positions) : base(null, positions)
		{
		}

		/// <summary>
		/// The cast selects the base constructor that takes IEnumerable&lt;IVolumeBox&gt; rather
		/// than the params array form.
		/// </summary>
		public DefaultVolumeBox(params IVolumeBox[] boxes) : base(null, (IEnumerable<IVolumeBox>)boxes)
		{
		}



		public static DefaultVolumeBox Intersection(in DefaultVolumeBox box1, in DefaultVolumeBox box2)
		{
			// Disjoint boxes are not checked: x ranges [0,2] and [5,8] give XMin 5 and XMax 2.
			return new DefaultVolumeBox(Math.Max(box1.XMin, box2.XMin), Math.Min(box1.XMax, box2.XMax),
							 Math.Max(box1.YMin, box2.YMin), Math.Min(box1.YMax, box2.YMax),
							 Math.Max(box1.ZMin, box2.ZMin), Math.Min(box1.ZMax, box2.ZMax));
		}

		public static DefaultVolumeBox operator +(in DefaultVolumeBox box1, in DefaultVolumeBox box2)
		{
			return new DefaultVolumeBox(box1, box2);
		}
		public static DefaultVolumeBox operator *(in DefaultVolumeBox box1, in DefaultVolumeBox box2)
		{
			return Intersection(box1, box2);
		}

		private void SetAll(DefaultVolumeBox box)
		{
			SetAll(box.XMin, box.XMax, box.YMin, box.YMax, box.ZMin, box.ZMax);
		}

		public void OverrideBounds(double? xMin = null, double? xMax = null, double? yMin = null, double? yMax = null, double? zMin = null, double? zMax = null)
		{
			// A null argument keeps the current bound, so OverrideBounds(zMax: 3) changes only
			// ZMax; nothing keeps min below max.
			XMin = xMin ?? XMin;
			XMax = xMax ?? XMax;
			YMin = yMin ?? YMin;
			YMax = yMax ?? YMax;
			ZMin = zMin ?? ZMin;
			ZMax = zMax ?? ZMax;
		}

		public override IVolumeBox Clone()
		{
			return new DefaultVolumeBox(this);
		}

		[Obsolete("This method is far too complicated to be easily used. Consider different reimplementation.")]
		public bool MinMaxDirectedDistanceToPlane(IPlane plane, out double min, out double max)
		{
			min = double.PositiveInfinity;
			max = double.NegativeInfinity;

			if(IsEmpty)
			{
				return false;
			}

			var normalDirection = plane.NormalDirection;
			var anchorPosition = plane.AnchorPosition;
			// Visits all eight corners and keeps the smallest and largest directed distance from
			// the plane.
			foreach(var x in new[] { XMin, XMax })
			{
				foreach(var y in new[] { YMin, YMax })
				{
					foreach(var z in new[] { ZMin, ZMax })
					{
						var position = new Position(x, y, z);
						var distance = position.DirectedDistance(normalDirection, anchorPosition);
						min = Math.Min(min, distance);
						max = Math.Max(max, distance);
					}
				}
			}

			// Returns false when an extreme is infinite, or when a NaN distance has made the
			// comparisons fail.
			return double.NegativeInfinity < min && min < double.PositiveInfinity
				&& double.NegativeInfinity < max && max < double.PositiveInfinity;
		}

		public override double WidthAlong(IDirection direction)
		{
			var normalizedBoxVector = DirectionConverters.ToVector(direction);
			normalizedBoxVector.Normalize();
			
			// Example: a 2 by 4 by 6 box along (1,1,0) gives the normalized vector
			// (0.707,0.707,0), so the width is 2·0.707 + 4·0.707 ≈ 4.24.
			return Math.Abs((XMax - XMin) * normalizedBoxVector.X)
				   + Math.Abs((YMax - YMin) * normalizedBoxVector.Y)
				   + Math.Abs((ZMax - ZMin) * normalizedBoxVector.Z);
		}
	}
}
