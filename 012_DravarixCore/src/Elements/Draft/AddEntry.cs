/*
 * Two thin wrappers over drawlist entry elements: one is bound to the ADDENTRY type and one to
 * REMENTRY. Both take all their behaviour from Entry.
 */
using Dravarix.Core.Utils;
using Dravarix.Core.Attributes;
using Dravarix.Core.Graphics;

using Aveva.Core.Database;
using Aveva.Core.Database.Filters;


namespace Dravarix.Core.Elements.Draft
{
	internal class AddEntry : Entry, IAddEntry
	{
		internal AddEntry(DbElement element)
			: base(element, DbElementTypeInstance.ADDENTRY)
		{
		}
	}

	internal class RemoveEntry : Entry, IRemoveEntry
	{
		internal RemoveEntry(DbElement element)
			: base(element, DbElementTypeInstance.REMENTRY)
		{
		}
	}
}
