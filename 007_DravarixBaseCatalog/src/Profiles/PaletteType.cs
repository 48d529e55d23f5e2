/*
 * Names the arrangements a palette can take; NoPalette is the value 0 and so the enum's default.
 */
namespace Dravarix.Base.Catalog.Profiles
{
    public enum PaletteType
    {
        NoPalette,
        Single,
        Pair,
        CrossPair,
        Line,
        Rectangle,
        Diamond,
        Parade,
        OutwardsLine,
        OutwardsTurnedLine,
        InwardsTurnedLine,
        SquareWithAngles,
        Flange,
        StartEndPair
    }
}
