/*
 * Holds a family and steelwork data that the static constructor creates once, when the class is
 * first used.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Core.Arrangement.Cache;

namespace Dravarix.Core.Arrangement.Steelwork
{
	internal static class TemplateBricks
	{
		private static IFamily Family { get; }
		private static IBaseData Data { get; }
		public static IBrick[] Starters { get; }

		static TemplateBricks()
		{
			// Family and Data are set before InitializeData runs.
			Family = Dravarix.Base.Catalog.Identification.Identification.AddFamily("", "", null);
			Data = new RegularSteelworkData("").WithFittingReconstructor();
			InitializeData();
		}

		private static void InitializeData()
		{
		}
	}
}
