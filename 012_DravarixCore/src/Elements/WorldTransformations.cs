using Aveva.Core.Database;
using Aveva.Core.Maths.Geometry;
using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;
using System;
using System.Linq;
using AvevaPosition = Aveva.Core.Geometry.Position;
using AvevaVector = Aveva.Core.Geometry.Vector;

namespace Dravarix.Core.Elements
{
	internal static class WorldTransformations
	{
		/// <summary>Orientation transformation from owner element to world coordinates.</summary>
		public static D3Transform OwnerToWorldTransform(this DbElement element)
		{
			if (element == null)
				throw new ArgumentNullException(nameof(element));

			var owner = element.Owner;
			if (owner == null)
				return D3Transform.Create();
			return owner.ElementToWorldTransform();
		}

		/// <summary>Orientation transformation from element coordinates to world coordinates.</summary>
		public static D3Transform ElementToWorldTransform(this DbElement element)
		{
			if (element == null)
				throw new ArgumentNullException(nameof(element));

			return D3Transform.Create(element.GetDoubleArray(DbAttributeInstance.WTRANS));
		}

		/// <summary>Transforms a position from owner coordinates to world coordinates.</summary>
		public static IPosition OwnerToWorld(this IPosition localPosition, DbElement element)
		{
			return element.OwnerToWorldTransform()
				.Multiply(localPosition.ToAvevaPoint()).ToIPosition();
		}

		/// <summary>Transforms a position from element coordinates to world coordinates.</summary>
		public static IPosition ElementToWorld(this IPosition localPosition, DbElement element)
		{
			return element.ElementToWorldTransform()
				.Multiply(localPosition.ToAvevaPoint()).ToIPosition();
		}

		/// <summary>Transforms a direction from owner coordinates to world coordinates.</summary>
		public static IDirection OwnerToWorld(this IDirection localDirection, DbElement element)
		{
			return element.OwnerToWorldTransform()
				.Multiply(localDirection.ToAvevaVector()).ToIDirection();
		}

		/// <summary>Transforms a direction from element coordinates to world coordinates.</summary>
		public static IDirection ElementToWorld(this IDirection localDirection, DbElement element)
		{
			return element.ElementToWorldTransform()
				.Multiply(localDirection.ToAvevaVector()).ToIDirection();
		}

		/// <summary>Transforms an orientation from owner coordinates to world coordinates.</summary>
		public static IOrientation OwnerToWorld(this IOrientation localOrientation, DbElement element)
		{
			return OrientationFactory.CreateExplicitly(
				localOrientation.X.OwnerToWorld(element),
				localOrientation.Y.OwnerToWorld(element),
				localOrientation.Z.OwnerToWorld(element));
		}

		/// <summary>Transforms an orientation from element coordinates to world coordinates.</summary>
		public static IOrientation ElementToWorld(this IOrientation localOrientation, DbElement element)
		{
			return OrientationFactory.CreateExplicitly(
				localOrientation.X.ElementToWorld(element),
				localOrientation.Y.ElementToWorld(element),
				localOrientation.Z.ElementToWorld(element));
		}

		/// <summary>Transforms an orientation from world coordinates to owner coordinates.</summary>
		public static IOrientation WorldToOwner(this IOrientation worldOrientation, DbElement element)
		{
			return OrientationFactory.CreateExplicitly(
				worldOrientation.X.WorldToOwner(element),
				worldOrientation.Y.WorldToOwner(element),
				worldOrientation.Z.WorldToOwner(element));
		}

		/// <summary>Orientation transformation from world coordinates to owner coordinates.</summary>
		public static D3Transform WorldToOwnerTransform(this DbElement element)
		{
			if (element == null)
				throw new ArgumentNullException(nameof(element));
			return element.OwnerToWorldTransform().Inverse();
		}

		/// <summary>Orientation transformation from world coordinates to element coordinates.</summary>
		public static D3Transform WorldToElementTransform(this DbElement element)
		{
			if (element == null)
				throw new ArgumentNullException(nameof(element));
			return element.ElementToWorldTransform().Inverse();
		}

		/// <summary>Transforms a direction from world coordinates to owner coordinates.</summary>
		public static IDirection WorldToOwner(this IDirection worldDirection, DbElement element)
		{
			return element.WorldToOwnerTransform()
				.Multiply(worldDirection.ToAvevaVector()).ToIDirection();
		}

		/// <summary>Transforms a direction from world coordinates to element coordinates.</summary>
		public static IDirection WorldToElement(this IDirection worldDirection, DbElement element)
		{
			return element.WorldToElementTransform()
				.Multiply(worldDirection.ToAvevaVector())
				.ToIDirection();
		}

		/// <summary>Transforms a position from world coordinates to owner coordinates.</summary>
		public static IPosition WorldToOwner(this IPosition worldPosition, DbElement element)
		{
			return element.WorldToOwnerTransform()
				.Multiply(worldPosition.ToAvevaPoint()).ToIPosition();
		}

		/// <summary>Transforms a position from world coordinates to element coordinates.</summary>
		public static IPosition WorldToElement(this IPosition worldPosition, DbElement element)
		{
			return element.WorldToElementTransform()
				.Multiply(worldPosition.ToAvevaPoint()).ToIPosition();
		}
	}
}
