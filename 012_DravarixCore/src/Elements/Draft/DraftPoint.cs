/*
 * Wraps a draft point element owned by a point set and exposes its count and a shared XY position.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Utils;
using Dravarix.Core.Graphics;

using Dravarix.Base.Geometry;

using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Draft
{
	internal class DraftPoint : Element, IDraftPoint
	{
		internal DraftPoint(DbElement dbElement)
			: base(dbElement, DbElementTypeInstance.PPOS)
		{ }

		IDraftPointSet IDraftPoint.Owner => (IDraftPointSet)Owner;

		public int Count => DbElement.GetInteger(DbAttributeInstance.COUN);

		public IXYPosition SharedPosition
		{
			get
			{
				var pos = DbElement.GetDoubleArray(DbAttributeInstance.XYPS);
				return XYPositionExtensions.Create(pos[0], pos[1]);
			}
			set
			{
				// First set XYPS to (0,0)
				DbElement.SetAttribute(DbAttributeInstance.XYPS, new double[2]);
				// The setter first writes (0,0), reads back what the host reports, and then writes
				// the target minus that reading. For example, a read-back of (5,2) and a target of
				// (10,10) writes (5,8).
				var current = DbElement.GetDoubleArray(DbAttributeInstance.XYPS);
				var (x, y) = (current[0], current[1]);

				DbElement.SetAttribute(DbAttributeInstance.XYPS, new[] { value.X - x, value.Y - y });
			}
		}
	}
}
