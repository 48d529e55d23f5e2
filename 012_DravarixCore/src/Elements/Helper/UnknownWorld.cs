/*
 * Generic world element bound to the WORLD type, whose writability is taken directly from
 * DbWritable.
 */
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Helper
{
	internal class UnknownWorld : Element, IWorld
	{
		internal UnknownWorld(DbElement element)
			: base(element, DbElementTypeInstance.WORLD)
		{ }

		public override bool IsWritable => DbWritable;
	}
}
