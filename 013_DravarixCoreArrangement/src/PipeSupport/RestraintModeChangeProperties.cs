/*
 * Holds one shared presence flag, whose field name differs from its display label.
 */
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Core.Arrangement.PipeSupport
{
	public static class RestraintModeChangeProperties
	{
		public static IPresentProperty EndClampPairSpread = new PresentProperty("Change Double Clamp To Single");
	}
}
