/*
 * Oriented structure element that keeps a purpose code and appends boxes, cylinders and texts as
 * its last members.
 */
using System;
using Aveva.Core.Database;
using Aveva.Core.Geometry;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Elements.Helper
{
	internal class StructureLike : OrientedElement, IStructureLike
	{
		internal StructureLike(DbElement element, DbElementType expectedType)
			: base(element, expectedType) { }

		public string Purpose
		{
			get => DbElement.GetString(DbAttributeInstance.PURP);
			// The purpose is cut to its first four characters and upper-cased before it is stored.
			// For example, "support" is stored as "SUPP".
			set => DbElement.SetAttribute(DbAttributeInstance.PURP, (value.Length > 4 ? value.Substring(0, 4) : value).ToUpper());
		}

		public IBox CreateBox()
		{
			return this.CreateAsLastMember<IBox>(DbElementTypeInstance.BOX);
		}

		public ICylinder CreateCylinder()
		{
			return this.CreateAsLastMember<ICylinder>(DbElementTypeInstance.CYLINDER);
		}

		public IText CreateText()
		{
			return this.CreateAsLastMember<IText>(DbElementTypeInstance.TEXT);
		}
	}
}
