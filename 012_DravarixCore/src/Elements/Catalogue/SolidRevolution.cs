/*
 * Abstract base for the positive and negative revolutions. It exposes two axes, an X, Y, Z
 * position and an angle, re-read on each access. Like SolidExtrusion, it finds its vertex loop
 * among its direct members.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
	internal abstract class SolidRevolution : GeometryElement, ISolidRevolution
	{
		public SolidRevolution(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
		{
		}

		public ExpressionString AAxis => new(DbElement.GetString(DbAttributeInstance.PAAX));

		public ExpressionString BAxis => new(DbElement.GetString(DbAttributeInstance.PBAX));

		public ExpressionString X => new(DbElement.GetString(DbAttributeInstance.PX));

		public ExpressionString Y => new(DbElement.GetString(DbAttributeInstance.PY));

		public ExpressionString Z => new(DbElement.GetString(DbAttributeInstance.PZ));

		/// <summary>
		/// Reads PANG, an attribute that only this base uses.
		/// </summary>
		public ExpressionString Angle => new(DbElement.GetString(DbAttributeInstance.PANG));

		/// <summary>
		/// Scans the direct members from FirstMemberOrNull along NextOrNull. It returns the first
		/// ISolidVertexLoop it meets, or null if the element has no members or none of that type.
		/// </summary>
		public ISolidVertexLoop VertexLoop
		{
			get
			{
				for (IElement childElement = FirstMemberOrNull; childElement != null; childElement = childElement.NextOrNull)
				{
					if (childElement is ISolidVertexLoop vertexLoop)
					{
						return vertexLoop;
					}
				}

				return null;
			}
		}
	}
}
