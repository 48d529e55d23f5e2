/*
 * Abstract base for drawlist entries. It holds the identified element reference and a criteria
 * expression, and types its owner as a drawlist.
 */
using System;
using Dravarix.Core.Utils;
using Dravarix.Core.Attributes;
using Dravarix.Core.Graphics;
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;

namespace Dravarix.Core.Elements.Draft
{
	internal abstract class Entry : Element, IEntry
	{
		protected Entry(DbElement element, DbElementType expectedType)
			: base(element, expectedType)
		{

		}

		public new IDrawlist Owner => (IDrawlist)base.Owner;

		public IElement IdEntry
		{
			get => DbElement.GetElement<IElement>(DbAttributeInstance.IDNM);
			set => DbElement.SetAttribute(DbAttributeInstance.IDNM, value);
		}

		public ExpressionString Criteria
		{
			get => new ExpressionString(DbElement.GetString(DbAttributeInstance.CRIT));
			set
			{
				// A null or empty expression sends CRIT NULREF; otherwise the expression text
				// follows CRIT. Both are run as commands with this element current.
				if (string.IsNullOrEmpty(value.String))
				{
					CurrentElement.WithInternalCurrentElement(this, "CRIT NULREF");
				}
				else
				{
					CurrentElement.WithInternalCurrentElement(this, "CRIT " + value.String);
				}
			}
		}
	}
}
