/*
 * Wraps a department element. It exposes the font index and the representation ruleset reference,
 * types its owner as a draft world, and creates registries beneath it.
 */
using System;
using Dravarix.Core.Attributes;
using Dravarix.Core.Graphics;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Draft
{
	internal class Department : Element, IDepartment
	{
		internal Department(DbElement element)
			: base(element, DbElementTypeInstance.DEPT)
		{

		}

		public new IDraftWorld Owner => (IDraftWorld)base.Owner;

		public DraftFont Font
		{
			get => new DraftFont(DbElement.GetInteger(DbAttributeInstance.FONT));
			set => DbElement.SetAttribute(DbAttributeInstance.FONT, value.Index);
		}

		public IRepresentationRuleset RepresentationRuleset
		{
			get => DbElement.GetElement<IRepresentationRuleset>(DbAttributeInstance.RRSF);
			set => DbElement.SetAttribute(DbAttributeInstance.RRSF, value);
		}

		public IRegistry CreateRegistry()
		{
			// The new registry is appended after all existing members of this department.
			return this.CreateAsLastMember<IRegistry>(DbElementTypeInstance.REGISTRY);
		}
	}
}
