/*
 * Models support heights whose upper limit may differ for hanging, standing and general supports.
 * SupportHeightProperty turns a measured value into a range state and creates requirements. Each
 * requirement builds all of its OneInRangeRequirement ranges in the constructor. Later checks pick
 * one range from the IsHanging and IsStanding states in a StateSet. RequireFixed builds a
 * requirement for one exact value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Addin.Infrastructure;

namespace Dravarix.Base.Catalog.Pipework
{
	internal class SupportHeightProperty : Property, ISupportHeightProperty
	{
		public SupportHeightProperty(string caption) : base(caption)
		{
			// Each property instance creates its own overrule state, bound to itself.
			OverruleState = new State("Overrule State for `" + Caption + "`", this);
		}
		public IState OverruleState { get; }

		/// <summary>
		/// The stored value is rounded to 8 decimals, so 12.3000000004 becomes 12.3. The caption
		/// keeps the formatted unrounded value.
		/// </summary>
		public IRangeState GetState(double value) => new RangeState("Value `" + value.FormatAsDistance() + "` for " + Caption, this, Math.Round(value, 8));
		public ISupportHeightRequirement Require(double? from, double? toGeneral, double? toHanging, double? toStanding, double tolerance, bool includeFrom, bool includeTo)
			=> new SupportHeightRequirement(this, from, toGeneral, toHanging, toStanding, tolerance, includeFrom, includeTo);
	}

	internal class SupportHeightRequirement : ISupportHeightRequirement
	{
		/// <summary>
		/// With every optional argument left at its default, no range is built and the requirement
		/// becomes Unrequired.
		/// </summary>
		internal SupportHeightRequirement(ISupportHeightProperty property, double? from = null, double? toGeneral = null, double? toHanging = null, double? toStanding = null, double tolerance = 0, bool includeFrom = true, bool includeTo = true)
		{
			Property = property;
			From = from;
			ToGeneral = toGeneral;
			ToHanging = toHanging;
			ToStanding = toStanding;
			Tolerance = tolerance;
			// A tolerance whose magnitude is below 0.000001 counts as zero, so no "(±…)" style
			// suffix appears in any caption.
			if (Math.Abs(Tolerance) < 0.000001)
			{
				TolPlus = TolMinus = TolBoth = "";
			}
			else
			{
				string tol = Tolerance.FormatAsDistance();
				TolPlus = " (+" + tol + ")";
				TolMinus = " (-" + tol + ")";
				TolBoth = " (±" + tol + ")";
			}
			IncludeFrom = includeFrom;
			IncludeTo = includeTo;

			// With a lower limit, each given upper limit gets a range starting at From. From=50
			// and ToHanging=300 give hanging [50,300]. Without From, the ranges start at negative
			// infinity.
			if (From.HasValue)
			{
				if (ToGeneral.HasValue)
					GeneralRequirement = new OneInRangeRequirement(
						"Requires standing " + Property.Caption + " to be between " + Format(From.Value) + " and " + Format(ToGeneral.Value) + TolBoth,
						Property, From.Value, ToGeneral.Value, Tolerance, IncludeFrom, IncludeTo
					);
				if (ToHanging.HasValue)
					HangingRequirement = new OneInRangeRequirement(
						"Requires hanging " + Property.Caption + " to be between " + Format(From.Value) + " and " + Format(ToHanging.Value) + TolBoth,
						Property, From.Value, ToHanging.Value, Tolerance, IncludeFrom, IncludeTo
					);
				if (ToStanding.HasValue)
					StandingRequirement = new OneInRangeRequirement(
						"Requires standing " + Property.Caption + " to be between " + Format(From.Value) + " and " + Format(ToStanding.Value) + TolBoth,
						Property, From.Value, ToStanding.Value, Tolerance, IncludeFrom, IncludeTo
					);
			}
			else
			{
				if (ToGeneral.HasValue)
					GeneralRequirement = new OneInRangeRequirement(
						"Requires standing " + Property.Caption + " up to " + Format(ToGeneral.Value) + TolPlus,
						Property, double.NegativeInfinity, ToGeneral.Value, Tolerance, IncludeFrom, IncludeTo
					);
				if (ToHanging.HasValue)
					HangingRequirement = new OneInRangeRequirement(
						"Requires hanging " + Property.Caption + " up to " + Format(ToHanging.Value) + TolPlus,
						Property, double.NegativeInfinity, ToHanging.Value, Tolerance, IncludeFrom, IncludeTo
					);
				if (ToStanding.HasValue)
					StandingRequirement = new OneInRangeRequirement(
						"Requires standing " + Property.Caption + " up to " + Format(ToStanding.Value) + TolPlus,
						Property, double.NegativeInfinity, ToStanding.Value, Tolerance, IncludeFrom, IncludeTo
					);
			}

			// A lower-only range exists only when no upper limit was given. From=50 gives [50,
			// +∞). With no From either, the requirement is fulfilled by any state set.
			if (GeneralRequirement == null && HangingRequirement == null && StandingRequirement == null)
			{
				if (From.HasValue)
					OnlyFromRequirement = new OneInRangeRequirement(
						"Requires " + Property.Caption + " to be at least " + Format(From.Value) + TolMinus,
						Property, From.Value, double.PositiveInfinity, Tolerance, IncludeFrom, IncludeTo
					);
				else
					Unrequired = true;
			}

			Caption = GenerateCaption();
		}

		IProperty IPropertyRequirement.Property => Property;
		private IRangeValueProperty Property { get; }
		private double? From { get; }
		private double? ToGeneral { get; }
		private double? ToHanging { get; }
		private double? ToStanding { get; }
		private double Tolerance { get; }
		private string TolPlus { get; }
		private string TolMinus { get; }
		private string TolBoth { get; }
		private bool IncludeFrom { get; }
		private bool IncludeTo { get; }
		public string Caption { get; }
		private IRangeRequirement? HangingRequirement { get; }
		private IRangeRequirement? StandingRequirement { get; }
		private IRangeRequirement? GeneralRequirement { get; }
		private IRangeRequirement? OnlyFromRequirement { get; }
		private bool Unrequired { get; }

		public IRequirement Require => this;

		private static string Format(double value) => value.FormatAsDistance();

		/// <summary>
		/// Joins every limit into one sentence, using Property's ToString rather than its Caption.
		/// From=50, ToGeneral=200, ToHanging=300 gives "at least 50 and up to 200 / 300 (for
		/// hanging)", with values formatted as distances.
		/// </summary>
		private string GenerateCaption()
		{
			if (Unrequired) return $"Requires nothing of {Property}";
			string gt = "";
			if (From.HasValue) gt = "to be at least " + Format(From.Value);
			var ltParts = new List<string>();
			if (ToGeneral.HasValue) ltParts.Add(Format(ToGeneral.Value) ?? "");
			if (ToHanging.HasValue) ltParts.Add(Format(ToHanging.Value) + " (for hanging)");
			if (ToStanding.HasValue) ltParts.Add(Format(ToStanding.Value) + " (for standing)");
			string lt = ltParts.Any() ? "up to " + string.Join(" / ", ltParts) : "";
			bool hasGt = !string.IsNullOrEmpty(gt);
			bool hasLt = !string.IsNullOrEmpty(lt);
			string and = hasGt && hasLt ? " and " : "";
			// The tolerance suffix is ± when there are both bounds, − when there is only a lower
			// bound and + when there is only an upper bound.
			string tol = hasGt ? (hasLt ? TolBoth : TolMinus) : (hasLt ? TolPlus : "");
			return $"Requires {Property} {gt}{and}{lt}{tol}";
		}

		/// <summary>
		/// The checks run in a fixed order: unrequired, then lower-only, then hanging, then
		/// standing, then general. Hanging wins when both orientation states are present. With no
		/// general limit and no matching orientation, the result is false.
		/// </summary>
		public bool IsFulfilledBy(StateSet states)
		{
			if (Unrequired) return true;
			if (OnlyFromRequirement != null) return OnlyFromRequirement.IsFulfilledBy(states);
			if (ToHanging.HasValue && states.Contains(PipeSupportProperties.IsHanging)) return HangingRequirement.IsFulfilledBy(states);
			if (ToStanding.HasValue && states.Contains(PipeSupportProperties.IsStanding)) return StandingRequirement.IsFulfilledBy(states);
			return ToGeneral.HasValue && GeneralRequirement.IsFulfilledBy(states);
		}

		/// <summary>
		/// This is the bool-driven counterpart. It falls back to GeneralRequirement when the chosen
		/// orientation has no upper limit of its own.
		/// </summary>
		public IRangeRequirement GetRequirementFor(bool isHanging, bool isStanding)
		{
			if (OnlyFromRequirement != null) return OnlyFromRequirement;
			if (isHanging) return HangingRequirement ?? GeneralRequirement;
			if (isStanding) return StandingRequirement ?? GeneralRequirement;
			return GeneralRequirement;
		}

		/// <summary>
		/// The selection mirrors IsFulfilledBy. It returns GeneralRequirement, which may be null,
		/// when no orientation-specific range applies.
		/// </summary>
		public IRangeRequirement? GetRangeOrNullFor(StateSet states)
		{
			if (OnlyFromRequirement != null) return OnlyFromRequirement;
			if (ToHanging.HasValue && states.Contains(PipeSupportProperties.IsHanging)) return HangingRequirement;
			if (ToStanding.HasValue && states.Contains(PipeSupportProperties.IsStanding)) return StandingRequirement;
			return GeneralRequirement;
		}

		/// <summary>
		/// Yields 0 when no range is selected.
		/// </summary>
		public double GetDiffFor(StateSet states) => GetRangeOrNullFor(states)?.GetDifference(states) ?? 0;

		public override string ToString() => Caption;
	}

	public static class SupportHeightProperties
	{
		/// <summary>
		/// The lower limit and the general upper limit are both the given value. The upper bound is
		/// inclusive when the tolerance is effectively zero. With value 100 and tolerance 0 the
		/// range is [100,100], closed at both ends. With tolerance 2 and the default includeTo, the
		/// upper bound is exclusive.
		/// </summary>
		public static ISupportHeightRequirement RequireFixed(this ISupportHeightProperty property, double value, double tolerance, bool includeTo = false)
			=> property.Require(value, value, null, null, tolerance, true, includeTo || Math.Abs(tolerance) < 0.000001);
	}
}
