/*
 * Wraps a point set element and resolves its NOTF reference to a note-like element through
 * GetOrNull.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Utils;
using Dravarix.Core.Graphics;

using Dravarix.Base.Geometry;

using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Draft
{
	internal class DraftPointSet : Element, IDraftPointSet
	{
		internal DraftPointSet(DbElement dbElement)
			: base(dbElement, DbElementTypeInstance.PTST)
		{ }

		public INoteLike Note => DbElement.GetElement(DbAttributeInstance.NOTF).GetOrNull<INoteLike>();
	}
}
