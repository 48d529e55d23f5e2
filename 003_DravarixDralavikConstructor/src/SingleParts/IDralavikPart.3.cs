/*
 * A selectable part with a caption and parameters that yields a catalog item for given parameter
 * values.
 */
using Dravarix.Habitus.Model.Catalogs;
using System.Collections.Generic;


namespace Dravarix.Dralavik.Constructor.SingleParts
{
	public interface IDralavikPart
	{
		CatalogItem GetItemFor(IEnumerable<IParameter> parameters);
		string Caption { get; }
		IEnumerable<IParameter> Parameters { get; }
		bool Selectable { get; set; }
	}
}
