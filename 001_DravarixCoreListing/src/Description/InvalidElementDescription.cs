/*
 * Stands in for an element that cannot be described. Its texts and item number are localized
 * resources in the language given at construction, its length, mass, config and part are null, and
 * its type is Invalid.
 */
using System.Collections.Generic;

using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Listing.Description;

namespace Dravarix.Core.Listing.Description
{
	internal class InvalidElementDescription : IElementDescription, IDescription
	{
		private readonly DravarixLanguage _language;

		public ICollection<IDescription> DetailedDescriptions { get; } = new List<IDescription>();

		public InvalidElementDescription(DravarixLanguage language)
		{
			_language = language;
			// The object lists itself as its only detailed description, so code that walks the
			// detailed descriptions still meets one invalid entry.
			DetailedDescriptions.Add(this);
		}

		public string Text => ResourceProvider.BaseResource.Get(_language, "DESCRIPTION INVALID ELEMENT");
		public string ItemNumber => ResourceProvider.BaseResource.Get(_language, "DESCRIPTION INVALID ITEM NUMBER");

		public string FullText => ResourceProvider.BaseResource.Get(_language, "DESCRIPTION INVALID ELEMENT");
		public double? ActualLength => null;
		public double? Mass => null;
		public IDescriptionConfig Config => null;
		public DescriptionType Type => DescriptionType.Invalid;
		public IPartDescription PartDescriptionOrNull => null;
	}
}
