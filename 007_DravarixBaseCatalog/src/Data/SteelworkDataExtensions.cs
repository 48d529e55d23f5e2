/*
 * Extension helpers that turn plain numbers into property states and add them to a data entry's
 * States collection. Paired helpers fill both properties of a pair: they take the second value
 * from an optional argument and fall back to the first when it is null. Position helpers always
 * add gap states and add a length movement state only when one is given.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Base.Catalog.Data
{
	public static class SteelworkDataExtensions
	{
		public static void AddCutback(this IBaseData data, double cutback)
		{
			data.States.Add(SteelPackageProperties.Cutback.GetState(cutback));
		}

		public static void AddCutbackAndPlateThickness(
			this IBaseData data,
			double cutback,
			double? plateThickness = null)
		{
			// Example: AddCutbackAndPlateThickness(5) adds cutback 5 and plate thickness 5, while
			// passing plateThickness 3 adds 5 and 3.
			data.States.Add(SteelPackageProperties.Cutback.GetState(cutback), GapProperties.PlateThickness.GetState(plateThickness.GetValueOrDefault(cutback)));
		}

		public static void AddTopExtend(this IBaseData data, double value)
		{
			data.States.Add(SteelworkProperties.ExtendToTop.GetState(value));
		}

		public static void AddFirstSideExtend(this IBaseData data, double value)
		{
			data.States.Add(SteelworkProperties.ExtendToFirstSide.GetState(value));
		}

		public static void AddSecondSideExtend(this IBaseData data, double value)
		{
			data.States.Add(SteelworkProperties.ExtendToSecondSide.GetState(value));
		}

		public static void AddThroughExtend(this IBaseData data, double value)
		{
			data.States.Add(SteelworkProperties.ExtendThrough.GetState(value));
		}

		public static void AddAgainstExtend(this IBaseData data, double value)
		{
			data.States.Add(SteelworkProperties.ExtendAgainst.GetState(value));
		}

		public static void AddTopBottomExtend(this IBaseData data, double top, double? bottom = null)
		{
			// Example: AddTopBottomExtend(10) sets top and bottom to 10, while
			// AddTopBottomExtend(10, 4) sets top 10 and bottom 4. The sides and through/against
			// pairs follow the same fallback.
			data.States.Add(SteelworkProperties.ExtendToTop.GetState(top), SteelworkProperties.ExtendToBottom.GetState(bottom.GetValueOrDefault(top)));
		}

		public static void AddSidesExtend(this IBaseData data, double firstSide, double? secondSide = null)
		{
			data.States.Add(SteelworkProperties.ExtendToFirstSide.GetState(firstSide), SteelworkProperties.ExtendToSecondSide.GetState(secondSide.GetValueOrDefault(firstSide)));
		}

		public static void AddThroughAgainstExtend(this IBaseData data, double through, double? against = null)
		{
			data.States.Add(SteelworkProperties.ExtendThrough.GetState(through), SteelworkProperties.ExtendAgainst.GetState(against.GetValueOrDefault(through)));
		}

		/// <summary>
		/// Sets top, bottom and both sides to one value, but leaves the through and against extends
		/// untouched.
		/// </summary>
		public static void AddAllExtends(this IBaseData data, double extend)
		{
			data.States.Add(SteelworkProperties.ExtendToTop.GetState(extend), SteelworkProperties.ExtendToBottom.GetState(extend), SteelworkProperties.ExtendToFirstSide.GetState(extend), SteelworkProperties.ExtendToSecondSide.GetState(extend));
		}

		public static void AddPairPosition(this IBaseData data, double lengthGap, double? lengthMovement = null)
		{
			data.States.Add(GapProperties.PairLengthGap.GetState(lengthGap));
			// Without a movement value, only the gap state is added.
			if (!lengthMovement.HasValue)
				return;
			// The cast to IRangeValueProperty decides which GetState is called for the length
			// movement.
			data.States.Add(((IRangeValueProperty) EndConnectorProperties.LengthMovement).GetState(lengthMovement.Value));
		}

		public static void AddRectPosition(
			this IBaseData data,
			double lengthGap,
			double widthGap,
			double? lengthMovement = null)
		{
			// Both rectangle gaps are always added, even when one is zero; movement is again
			// optional.
			data.States.Add(GapProperties.RectangleLengthGap.GetState(lengthGap));
			data.States.Add(GapProperties.RectangleWidthGap.GetState(widthGap));
			if (!lengthMovement.HasValue)
				return;
			data.States.Add(((IRangeValueProperty) EndConnectorProperties.LengthMovement).GetState(lengthMovement.Value));
		}
	}
}
