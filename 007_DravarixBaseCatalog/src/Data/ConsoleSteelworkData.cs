/*
 * Regular steelwork data that also carries a profile data object, set once at construction with no
 * null check.
 */
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Base.Catalog.Data
{
	public class ConsoleSteelworkData : RegularSteelworkData
	{
		public ConsoleSteelworkData(string dravarixId, IProfileData profileData)
			: base(dravarixId)
		{
			ProfileData = profileData;
		}

		public IProfileData ProfileData { get; }
	}
}
