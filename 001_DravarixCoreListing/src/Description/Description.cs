/*
 * Wraps a catalogue part description and a listing configuration to produce the text, item number,
 * combined label, length, mass and type shown for one listed item. Each value is computed on every
 * read from PartDescriptionOrNull and Config. The members are virtual, so subclasses such as
 * LengthBasedDescription can replace length and text while FullText and Mass pick up the replaced
 * values.
 */
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Core.Listing.CustomItemNumbers;

namespace Dravarix.Core.Listing.Description
{
	public class Description : IDescription
	{
		/// <summary>
		/// Fixed at construction. When it is true and the weight mode is Catalog, Mass uses the
		/// catalogue length instead of ActualLength.
		/// </summary>
		protected readonly bool IsConsole;

		/// <summary>
		/// Erstellt ein Description-Objekt.
		/// </summary>
		public static IDescription Create(IDescriptionConfig config, IPartDescription partDescription)
		{
			// The public factory always passes false, so only subclasses can create console
			// descriptions.
			return new Description(config, partDescription, false);
		}

		protected Description(IDescriptionConfig config, IPartDescription partDescription, bool isConsole)
		{
			Config = config;
			PartDescriptionOrNull = partDescription;
			IsConsole = isConsole;
		}

		public IDescriptionConfig Config { get; }
		public IPartDescription PartDescriptionOrNull { get; }

		/// <summary>
		/// Yields an empty string when the configured language has the value 0 or when the part has
		/// no text for that language.
		/// </summary>
		public virtual string Text => Config.Language != 0 ? PartDescriptionOrNull.GetDescriptionText(Config.Language) ?? string.Empty : string.Empty;

		public virtual string ItemNumber
		{
			get
			{
				if (Config.ItemNumberMode == ItemNumberMode.None)
					return string.Empty;

				var itemNumberTypes = Config.ItemNumberMode.ToItemNumberTypes();
				var result = PartDescriptionOrNull.GetAddinItemNumber() ?? string.Empty;

				// When Custom comes first, a mapped custom number replaces the addin number. If no
				// number is mapped, the addin number is kept only when other types follow Custom;
				// with Custom alone the result becomes empty.
				if (itemNumberTypes[0] == Base.Catalog.Data.Description.Common.ItemNumberType.Custom)
				{
					if (CustomItemNumberSettings.GetCustomItemNumberOrNull(result) is string customItemNumber)
						result = customItemNumber;
					else if (itemNumberTypes.Length == 1)
						result = string.Empty;
				}

				// Marker texts stored in English for variable or invalid item numbers are swapped
				// for the same resource in the configured language; any other number passes
				// through unchanged.
				if (result == ResourceProvider.BaseResource.Get(Base.Catalog.Data.Description.Common.DravarixLanguage.English, "DESCRIPTION VARIABLE ITEM NUMBER"))
					result = ResourceProvider.BaseResource.Get(Config.Language, "DESCRIPTION VARIABLE ITEM NUMBER");
				else if (result == ResourceProvider.BaseResource.Get(Base.Catalog.Data.Description.Common.DravarixLanguage.English, "DESCRIPTION INVALID ITEM NUMBER"))
					result = ResourceProvider.BaseResource.Get(Config.Language, "DESCRIPTION INVALID ITEM NUMBER");

				return result;
			}
		}

		public virtual string FullText
		{
			get
			{
				// For example, Text "Clamp" with ItemNumber "4711" gives "Clamp (4711)", while an
				// empty item number gives just "Clamp".
				if (string.IsNullOrEmpty(ItemNumber))
					return Text ?? "";

				if (string.IsNullOrEmpty(Text))
					return ItemNumber;

				return $"{Text} ({ItemNumber})";
			}
		}

		public virtual double? ActualLength
		{
			get
			{
				// Any catalogue length that is not greater than zero gives null.
				if (!(PartDescriptionOrNull.CatalogLength > 0))
					return null;

				return PartDescriptionOrNull.CatalogLength;
			}
		}

		public virtual double? Mass
		{
			get
			{
				// Because ?? binds tighter than the conditional, a non-console description falls
				// back to 0 when ActualLength is null.
				var length = IsConsole && Config.WeightMode == WeightMode.Catalog ? PartDescriptionOrNull.CatalogLength : ActualLength ?? 0;
				// Length is divided by 1000 before it is multiplied by the per-metre weight. For
				// example, WeightPerItem 2, length 500 and WeightPerMeter 4 give 2 + 0.5 × 4 = 4.
				return PartDescriptionOrNull.WeightPerItem + (length / 1000) * PartDescriptionOrNull.WeightPerMeter;
			}
		}

		public virtual DescriptionType Type => PartDescriptionOrNull.Type.ToDescriptionType();
	}
}
