using Dravarix.Core.Arrangement.Configuration;

namespace Dravarix.Core.Arrangement.PipeSupport
{
	public static class RestraintModeChangeProperties
	{
		public static IPresentProperty EndClampPairSpread = new PresentProperty("Change Double Clamp To Single");
	}
}
