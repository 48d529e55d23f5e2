/*
 * Exposes a backing sheet element's size, font and accepted font type by reading and writing host
 * attributes directly, keeping no local state.
 */
using System;
using System.Drawing;

using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;
using Dravarix.Core.Graphics;

using Aveva.Core.Database;
using Aveva.Core.Geometry;
using Aveva.Core.Settings;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Elements.Draft
{
	internal class BackingSheet : Element, IBackingSheet
	{
		public BackingSheet(DbElement dbElement)
			: base(dbElement, DbElementTypeInstance.BACKINGSHEET)
		{
		}

		public XYSize Size
		{
			get
			{
				// SIZE holds two doubles, width first and then height, and the setter writes them
				// back in the same order.
				var av = DbElement.GetDoubleArray(DbAttributeInstance.SIZE);
				return new XYSize(av[0], av[1]);
			}

			set => DbElement.SetAttribute(DbAttributeInstance.SIZE, new[] { value.Width, value.Height });
		}

		public DraftFont Font
		{
			get => new DraftFont(DbElement.GetInteger(DbAttributeInstance.FONT));
			set => DbElement.SetAttribute(DbAttributeInstance.FONT, value.Index);
		}

		public FontType AcceptedFontType
		{
			// Read-only: a true TTFENA flag maps to TrueType, anything else to the Aveva font
			// type.
			get => DbElement.GetBool(DbAttributeInstance.TTFENA)
				? FontType.TrueType
				: FontType.Aveva;
		}
	}
}
