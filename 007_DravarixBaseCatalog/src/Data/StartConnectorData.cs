/*
 * Base data for a start connector. It passes a null string to the base and stores the given start
 * shape.
 */
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork.Assembler;

namespace Dravarix.Base.Catalog.Data
{
	public class StartConnectorData : BaseData
	{
		public StartConnectorData(string dravarixId, StartShape shape)
			: base(dravarixId, (string) null)
		{
			Shape = shape;
		}

		public StartShape Shape { get; }
	}
}
