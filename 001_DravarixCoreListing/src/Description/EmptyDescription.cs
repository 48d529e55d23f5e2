/*
 * Null-object description whose text, item number, full text, length and mass are never assigned
 * and stay null, reporting type Empty with an empty list of detailed descriptions.
 */
using System.Collections.Generic;

using Dravarix.Base.Catalog.Listing.Description;

namespace Dravarix.Core.Listing.Description
{
	internal class EmptyDescription : IElementDescription
	{
		public string Text { get; }

		public string ItemNumber { get; }

		public string FullText { get; }

		public double? ActualLength { get; }

		public double? Mass { get; }

		public DescriptionType Type => DescriptionType.Empty;

		public ICollection<IDescription> DetailedDescriptions { get; } = new List<IDescription>();
	}
}
