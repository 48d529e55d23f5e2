/*
 * Draft world wrapper that takes all its behaviour from UnknownWorld.
 */
using Aveva.Core.Database;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Draft
{
	internal class DraftWorld : UnknownWorld, IDraftWorld
	{
		internal DraftWorld(DbElement element)
			: base(element)
		{
		}
	}
}
