/*
 * Looks up the catalogue elements the trunnion/lug tool uses once, in static fields, and maps
 * between TLType values and those catalogue specs. Each lookup is null when its element is not
 * found, and the mapping methods then treat that type as unavailable. The methods also decide
 * which catalogue type strings allow a trunnion or a lug, and find the pipe clamp that does not
 * belong to the tool.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Dralavik.Common;
using System;
using System.Linq;

namespace Dravarix.Dralavik.TrunnionLugTool
{
    static class TrunnionLugData
    {
		internal const string Purpose = "LSTL";

        /// <summary>
        /// The specification assigned to every hanger that ReBuild creates.
        /// </summary>
        internal static ISpecification? Specification = ElementProvider.GetOrNullWithoutWarning<ISpecification>("/DRALAVIK3.0");

		static readonly ICatSpec? Trunnion1 = ElementProvider.GetOrNullWithoutWarning<ICatSpec>("/DRALAVIK3.0/TYP_Lug-T1");
		static readonly ICatSpec? Trunnion2 = ElementProvider.GetOrNullWithoutWarning<ICatSpec>("/DRALAVIK3.0/TYP_Lug-T2");
		static readonly ICatSpec? Lug2 = ElementProvider.GetOrNullWithoutWarning<ICatSpec>("/DRALAVIK3.0/TYP_Lug-L2");
		static readonly ICatSpec? Lug3 = ElementProvider.GetOrNullWithoutWarning<ICatSpec>("/DRALAVIK3.0/TYP_Lug-L3");
		static readonly ICatSpec? Lug4 = ElementProvider.GetOrNullWithoutWarning<ICatSpec>("/DRALAVIK3.0/TYP_Lug-L4");

		internal static IMaterialText[] AvailableMaterials = { DralavikMaterials.S235JR, DralavikMaterials.S355J2, DralavikMaterials.M16Mo3, DralavikMaterials.M13CrMo4_5, DralavikMaterials.M10CrMo9_10, DralavikMaterials.X10CrMoVNb9_1 };
        internal static IMaterialText DefaultMaterial = AvailableMaterials.First();

		/// <summary>
		/// Type strings returned by DralavikTools.GetTypeOf that allow a trunnion or a lug. "49"
		/// appears in both lists, so a spec of that type allows either one.
		/// </summary>
		static readonly string[] TrunnionTypes = { "34", "48", "49" };
		static readonly string[] LugTypes = { "45", "46", "49" };


        /// <summary>
        /// TLType.None or any unlisted value gives null, and so does a type whose catalogue element
        /// was not found.
        /// </summary>
        internal static ICatSpec? GetSpecificationComponentOrNull(TLType nkType)
		{
			switch (nkType)
			{
				case TLType.Trunnion1: return Trunnion1;
				case TLType.Trunnion2: return Trunnion2;
				case TLType.Lug2: return Lug2;
				case TLType.Lug3: return Lug3;
				case TLType.Lug4: return Lug4;
			}
			return null;
		}



		internal static TLType TryGetType(ICatSpec? spec)
        {
			// Checks the types in a fixed order. When a lookup is null, ?. gives null, which is
			// not equal to true, so that branch is skipped.
			if (Trunnion1?.Equals(spec) == true)
				return TLType.Trunnion1;
			if (Trunnion2?.Equals(spec) == true)
				return TLType.Trunnion2;
			if (Lug2?.Equals(spec) == true)
				return TLType.Lug2;
			if (Lug3?.Equals(spec) == true)
				return TLType.Lug3;
			if (Lug4?.Equals(spec) == true)
				return TLType.Lug4;
			return TLType.None;
		}



		internal static bool IsTrunnionAllowed(ICatSpec? spec)
		{
			var type = DralavikTools.GetTypeOf(spec);
			return TrunnionTypes.Contains(type);
		}

		internal static bool IsLugAllowed(ICatSpec? spec)
        {
			var type = DralavikTools.GetTypeOf(spec);
			return LugTypes.Contains(type);
		}

		/// <summary>
		/// Takes the first pipe clamp in the restraint whose owner does not carry the tool's
		/// purpose, which excludes the clamp that ReBuild creates.
		/// </summary>
		internal static IPipeClamp? GetRealPipeClamp(this SupportPackage package)
            => package.Restraint!.GetAllMembersOfType<IPipeClamp>().FirstOrDefault(p => p.Owner.Purpose != TrunnionLugData.Purpose);
	}

}
