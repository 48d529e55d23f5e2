using System;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Helper
{
	/// <summary>
	/// Provides extension for <see cref="ISectionLike"/> implementations.
	/// </summary>
	public static class SectionLikeExtensions
	{
		private static readonly string[] WidthNames = {
			"WIDT",
			"WIDA"
		};

		private static readonly string[] DepthNames = {
			"DEPT",
			"ODEP",
			"DPTH"
		};

		private static readonly string[] FlangeThicknessNames = {
			"FLG",
			"FTHK",
			"FTKA",
			"HTHK",
			"LTHK",
			"ATHK"
		};

		private static readonly string[] WebThicknessNames = {
			"WEB",
			"WTHK",
			"VTHK",
			"LTHK",
			"ATHK"
		};

		internal static double FixNoTrueCutLengthBug(this double tctlValue)
		{
			return Math.Abs(tctlValue) < 1e6 ? tctlValue : 0;
		}

		/// <summary>
		/// Gets the true cut length the host holds for the <paramref name="section"/>, without computing its cuts.
		/// </summary>
		public static double FastTrueCutLength(this ISectionLike section)
		{
			return ((Element)section).DbElement.GetDouble(DbAttributeInstance.TCTL).FixNoTrueCutLengthBug();
		}

		/// <summary>
		/// Checks whether a given <paramref name="position"/> is closer to the start than to the end of the <paramref name="section"/>.
		/// </summary>
		/// <param name="section">Is the section.</param>
		/// <param name="position">Is the position.</param>
		/// <returns>Whether the position is closer to the start of the section.</returns>
		/// <exception cref="ArgumentNullException">Throws if either the section or the position is null.</exception>
		public static bool IsCloserToStart(this IAddinSectionElement section, IPosition position)
		{
			if (section == null)
			{
				throw new ArgumentNullException(nameof(section));
			}

			if (position == null)
			{
				throw new ArgumentNullException(nameof(position));
			}

			var start = section.GetNeutralStart();
			var end = section.GetNeutralEnd();

			return start.DistanceSquared(position) <= end.DistanceSquared(position);
		}

		internal static double GetDepth(this ISectionLike section)
		{
			if (!section.IsUsable())
			{
				return 0;
			}

			var names = section.IsCanadianSteel() ? WidthNames : DepthNames;

			return section.ReferenceProperties.GetOrZero(names);
		}

		internal static double GetWidth(this ISectionLike section)
		{
			if (!section.IsUsable())
			{
				return 0;
			}

			var names = section.IsCanadianSteel() ? DepthNames : WidthNames;

			return section.ReferenceProperties.GetOrZero(names);
		}

		internal static double GetFlangeThickness(this ISectionLike section)
		{
			if (!section.IsUsable())
			{
				return 0;
			}

			return section.ReferenceProperties.GetOrZero(FlangeThicknessNames);
		}

		internal static double GetWebThickness(this ISectionLike section)
		{
			if (!section.IsUsable())
			{
				return 0;
			}

			return section.ReferenceProperties.GetOrZero(WebThicknessNames);
		}

		internal static NormProfileType GetNormProfileType(this ISectionLike section)
		{
			if (!section.IsUsable())
			{
				return NormProfileType.NPNone;
			}

			var profile = CatalogConfiguration.AddAndGetProfileOrNull(section);
			return profile?.NormProfileType ?? NormProfileType.NPNone;
		}

		private static bool IsCanadianSteel(this ISectionLike section)
		{
			var spec = ((Element)section).DbElement.GetAsString(DbAttributeInstance.SPRE);

			return spec?.StartsWith("/CISC-SPEC/WT", StringComparison.Ordinal) ?? false;
		}
	}
}
