/*
 * Process-wide coupling switch that any caller can set; it is false until set.
 */
namespace Dravarix.Base.Catalog.Elements.Helper
{
	public static class ConnectionSideConfiguration
	{
		public static bool AllowCoupling { get; set; }
	}
}
