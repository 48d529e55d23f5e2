/*
 * Holds a 3D view camera as a through point, view direction, radius and parallel/perspective flag,
 * and turns relative screen positions into model-space lines. A transform is filled either
 * directly from a View3D or by running a PML function. That function hands an instance back
 * through SetAsCurrent into a static slot, which GetFromGadget then returns. PmlNetCallable
 * members expose the same state to PML, with vectors passed as hashtables. Equality and hashing
 * both work on the formatted ToString text.
 */
using System;
using System.Collections;
using Aveva.Core3D.Graphics;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Core.PmlNet;
using Dravarix.Core.PmlNet.Reflection;
using Dravarix.Base.Utils.App;
using System.Drawing;

namespace Dravarix.Core.Interop.Design
{
	public class NetVolumeViewTransform : IPmlNetWrappable
	{
		/// <summary>
		/// Static slot shared by all callers; GetFromGadget clears it before each PML round trip
		/// and reads back what SetAsCurrent stored.
		/// </summary>
		private static NetVolumeViewTransform LastReturnedValue;

		public IPosition Through;

		public IDirection Direction { get; set; }

		[PmlNetCallable]
		public double Radius { get; set; }

		[PmlNetCallable]
		public bool IsParallel { get; set; }

		/// <summary>
		/// Computed from Direction on every read; not stored.
		/// </summary>
		public IOrientation Orientation => ToDefaultOrientation(Direction);

		[PmlNetCallable]
		public NetVolumeViewTransform()
		{
			// Defaults are looking down through the origin, parallel, radius 1000: the same radius
			// VolumeView reports when it has no transform.
			Direction = Dravarix.Base.Geometry.Direction.Down;
			Through = Dravarix.Base.Geometry.Position.Origin;
			IsParallel = true;
			Radius = 1000.0;
		}

		public static NetVolumeViewTransform GetFromGadget(string volumeViewGadgetName)
		{
			if (string.IsNullOrEmpty(volumeViewGadgetName))
			{
				throw new ArgumentException("volumeViewGadgetName");
			}
			// Ensures PML can call this type's PmlNetCallable members before the PML function
			// runs.
			RuntimeWrapper.RequirePmlNetCallableWrapperFor<NetVolumeViewTransform>();
			LastReturnedValue = null;
			// The result is whatever instance SetAsCurrent stored during this command, or null if
			// nothing was stored.
			PmlCommands.Run("!!" + DravarixAddin.Shortcut + "PassCurrentViewTransformToNetObject(" + volumeViewGadgetName + ")");
			return LastReturnedValue;
		}

		public static NetVolumeViewTransform GetFromView3D(View3D view3D)
		{
			if (view3D == null)
			{
				throw new ArgumentNullException("view3D");
			}
			NetVolumeViewTransform netVolumeViewTransform = new NetVolumeViewTransform();
			double[] direction = view3D.GetDirection();
			netVolumeViewTransform.Direction = new Dravarix.Base.Geometry.Direction(direction[0], direction[1], direction[2]);
			double[] thruPoint = view3D.GetThruPoint();
			netVolumeViewTransform.Through = new Dravarix.Base.Geometry.Position(thruPoint[0], thruPoint[1], thruPoint[2]);
			netVolumeViewTransform.Radius = view3D.GetRadius();
			// IsParallel is the inverse of perspective mode.
			netVolumeViewTransform.IsParallel = !view3D.PerspectiveMode;
			return netVolumeViewTransform;
		}

		public static PointF ToRelativePixel(Point pixel, Size controlSize)
		{
			float minSide = System.Math.Min(controlSize.Width, controlSize.Height);
			if (minSide <= 0f)
			{
				// A zero or negative side would divide by zero or flip signs, so the origin is
				// returned instead.
				return new PointF(0f, 0f);
			}
			// Offsets from the centre are divided by the shorter side; e.g. 800x600 with pixel
			// (500,300): minSide 600, result (100/600, 0) ≈ (0.167, 0). Width/2 is integer
			// division, so 801 wide gives 400.
			return new PointF((pixel.X - controlSize.Width / 2) / minSide, (pixel.Y - controlSize.Height / 2) / minSide);
		}

		public static bool operator ==(NetVolumeViewTransform a, NetVolumeViewTransform b)
		{
			// object.Equals handles nulls and otherwise calls the overridden Equals.
			return object.Equals(a, b);
		}

		public static bool operator !=(NetVolumeViewTransform a, NetVolumeViewTransform b)
		{
			return !(a == b);
		}

		[PmlNetCallable]
		public void SetAsCurrent()
		{
			// Publishes this instance as the result GetFromGadget returns.
			LastReturnedValue = this;
		}

		[PmlNetCallable]
		public void SetDirection(double x, double y, double z)
		{
			Direction = new Dravarix.Base.Geometry.Direction(x, y, z);
		}

		[PmlNetCallable]
		public Hashtable GetDirection()
		{
			// Keys are the doubles 1.0, 2.0 and 3.0 for X, Y and Z.
			Hashtable result = new Hashtable();
			result[1.0] = Direction.X;
			result[2.0] = Direction.Y;
			result[3.0] = Direction.Z;
			return result;
		}

		[PmlNetCallable]
		public void SetThrough(double x, double y, double z)
		{
			Through = new Dravarix.Base.Geometry.Position(x, y, z);
		}

		[PmlNetCallable]
		public Hashtable GetThrough()
		{
			Hashtable result = new Hashtable();
			result[1.0] = Through.X;
			result[2.0] = Through.Y;
			result[3.0] = Through.Z;
			return result;
		}

		[PmlNetCallable]
		public void Assign(NetVolumeViewTransform other)
		{
			// Copies references from other; a null other throws.
			Direction = other.Direction;
			Through = other.Through;
			Radius = other.Radius;
			IsParallel = other.IsParallel;
		}

		public IUnboundedLine InverseProjection(PointF relativePixel)
		{
			// Scales the relative offset by twice the radius and negates it; e.g. relative (0.167,
			// 0) with radius 1000 gives x ≈ -333, y 0. That point on the plane through Through,
			// oriented by Orientation, is then extended along Direction into a line.
			double x = -relativePixel.X * 2f * Radius;
			double y = -relativePixel.Y * 2f * Radius;
			return Orientation.AsPlaneAt(Through).GetPosition(Dravarix.Base.Geometry.XYPositionExtensions.Create(x, y)).AsUnboundedLine(Direction);
		}

		public override int GetHashCode()
		{
			// Consistent with Equals, since both use ToString.
			return ToString().GetHashCode();
		}

		public override bool Equals(object obj)
		{
			NetVolumeViewTransform netVolumeViewTransform = obj as NetVolumeViewTransform;
			if ((object)netVolumeViewTransform == null)
			{
				return false;
			}
			return ToString() == netVolumeViewTransform.ToString();
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Camera through {0} direction {1} radius {2} parallel {3}", Through, Direction, Radius, IsParallel);
		}

		private IOrientation ToDefaultOrientation(IDirection z)
		{
			// The view direction is Z and Up is the approximate Y. A vertical direction, Up or
			// Down, is parallel to Up and cannot fix Y, so North is used instead.
			if (z.IsSameOrOpposite(Dravarix.Base.Geometry.Direction.Up))
			{
				return OrientAsZWithY(z, Dravarix.Base.Geometry.Direction.North);
			}
			return OrientAsZWithY(z, Dravarix.Base.Geometry.Direction.Up);
		}

		private IOrientation OrientAsZWithY(IDirection z, IDirection approximateY)
		{
			return OrientationFactory.CreateWithZY(z, approximateY);
		}
	}
}
