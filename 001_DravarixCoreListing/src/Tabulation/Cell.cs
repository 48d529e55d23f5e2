/*
 * Holds one report value with its optional unit and alignment. A double that has a unit is turned
 * into formatted text, and a Right or Left alignment is chosen when none is given.
 */
using Dravarix.Base.Catalog.Listing;

namespace Dravarix.Core.Listing.Tabulation
{
    public class Cell
    {
        public object Value { get; }
        public Unit Unit { get; }
        public CellAlignment Alignment { get; }

        public Cell(object rawValue = null, Unit unit = null, CellAlignment alignment = CellAlignment.Unset)
        {
            // Formatting applies only when the unit returns text for the number. A value of 1e-5
            // or less, including zero or a negative number, becomes an empty string, so 0.0 with a
            // unit shows blank.
            if (unit != null && rawValue is double d && unit.ToFormatOrNull(d) is { } formatted) {
                Value = d > 1e-5 ? (object)formatted : "";
            }
            else {
                Value = rawValue;
            }

            Unit = unit;

            // Unset becomes Right when a unit is present and Left otherwise: a length with a unit
            // goes right, a name without one goes left.
            Alignment = alignment != CellAlignment.Unset
                            ? alignment
                            : unit != null
                                ? CellAlignment.Right
                                : CellAlignment.Left;
        }
    }

    public class EmptyCell : Cell
    {
        public EmptyCell() : base(null, null, CellAlignment.Unset) { }
    }
}
