/*
 * Wraps a fill-style element from the hatch pattern library. It reads the style number and
 * solid-fill flag, exposes the element's members as hatch patterns, and links to an alternative
 * definition through a reference attribute. Each getter reads the element's attribute again, so
 * values always match the database.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Elements.Draft
{
	/// <summary>
	///   Represent a hatch pattern entry in the hatch pattern library.<br />
	/// </summary>
	internal class UserFillStyle : DrawingElement, IUserFillStyle
	{
		public UserFillStyle(DbElement dbElement)
			: base(dbElement, DbElementTypeInstance.FILLSTYLE)
		{ }

		public int StyleNumber => DbElement.GetInteger(DbAttributeInstance.FSTYNO);

		/// <summary>
		/// Cast is deferred, so a member that is not an IHatchPattern raises an
		/// InvalidCastException only when the sequence is enumerated.
		/// </summary>
		public new IEnumerable<IHatchPattern> Members => base.Members.Cast<IHatchPattern>();

		public IUserFillStyle AlternativeDefinition
		{
			get => DbElement.GetElement(DbAttributeInstance.ALTDEF).GetOrNull<IUserFillStyle>();
			set => DbElement.SetAttribute(DbAttributeInstance.ALTDEF, value);
		}

		#region DisplayHint

		public bool IsSolidFilled
		{
			get => DbElement.GetBool(DbAttributeInstance.SOLFIL);
			set => DbElement.SetAttribute(DbAttributeInstance.SOLFIL, value);
		}

		#endregion DisplayHint
	}
}
